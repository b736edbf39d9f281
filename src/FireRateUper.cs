using UnityEngine;

/// <summary>
/// Shortens the fire interval by factor per upgrade level, starting level 1 included.
/// </summary>
public class FireRateUper : MonoBehaviour {

	public string baseProfileName;
    public float factor;
	
	void Start () {

        gameObject.GetComponent<WeaponLauncher>().FireRate -= factor * (BaseProfile.ResolveValue<int>(baseProfileName,1));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
