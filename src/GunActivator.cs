/*
 * Turns each weapon GameObject on or off from the boolean stored in BaseProfile under its
 * baseProfileName. CheckActive runs at Start and after the profile reset in CodeChecker. It first
 * rewrites the flags of Weapons[2] and Weapons[3] from numbMain, so the main-gun count drives
 * those two entries.
 */
using UnityEngine;

public class GunActivator : MonoBehaviour {

    [System.Serializable]
    public class Guns{
        public GameObject gun;
        public string baseProfileName;
    }
    public Guns[] Weapons;

	void Start () {
        CheckActive();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void StoreMainGunFlags(){
	    if(BaseProfile.numbMain >= 2){
            BaseProfile.StoreValue(true, Weapons[2].baseProfileName);
        }
        else{
	        BaseProfile.StoreValue(false, Weapons[2].baseProfileName);
        }
	    if (BaseProfile.numbMain >= 3)
	    {
            BaseProfile.StoreValue(true, Weapons[3].baseProfileName);
	    }
        else
        {
            BaseProfile.StoreValue(false, Weapons[3].baseProfileName);
        }
        
	}

    public void CheckActive()
    {
        StoreMainGunFlags();
        foreach (Guns g in Weapons) {
           
            // A flag that was never stored resolves to false, which hides that gun.
            if(BaseProfile.ResolveValue<bool>(g.baseProfileName, false)){
                g.gun.active = true;
            }
            else {
                g.gun.active = false;
            }
        }
    }
}
