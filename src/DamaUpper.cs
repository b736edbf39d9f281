using UnityEngine;

/// <summary>
/// Adds factor per upgrade level to the damage, starting level 1 included.
/// </summary>
public class DamaUpper : MonoBehaviour
{

    public string baseProfileName;
    public int factor;

    // Use this for initialization
    void Start()
    {
        GetComponent<Damage>().Damage += factor * (BaseProfile.ResolveValue<int>(baseProfileName, 1));
       
       
    }

    // Update is called once per frame
    void Update()
    {

    }
}
