using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

/// <summary>
/// PCflag picks mouse and cursor-lock controls over touch sticks and must be set per target
/// platform.
/// </summary>
public class PCController : MonoBehaviour {

    // перед билдингом на ПК!

    // Не забудь включить
    [Header("перед билдингом на ПК!")]
    [Header("Не забудь включить")]

    // перед билдингом на андроид!

    // Не забудь отключить
    [Header("перед билдингом на андроид!")]
    [Header("Не забудь отключить")]
    public bool PCflag;
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (PCflag){
	        
	    // F toggles the cursor lock, only in PC mode.
	    if (Input.GetKeyDown("f"))
	    {
	     
     if (Screen.lockCursor)
        { 
            Screen.lockCursor = false;
         }
        else
        {
            
            Screen.lockCursor = true; 
        }
        
	    }
	    
    }
        
        
	}
}
