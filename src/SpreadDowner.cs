using UnityEngine;

/// <summary>
/// Narrows spread by factor per upgrade level, including the starting level 1.
/// </summary>
public class SpreadDowner : MonoBehaviour {
    public string baseProfileName;
    public int factor;
    
	void Start () {
        GetComponent<WeaponLauncher>().Spread -= factor * BaseProfile.ResolveValue<int>(baseProfileName, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
