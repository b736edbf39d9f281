using UnityEngine;

/// <summary>
/// Turns this object's listener on once no Player-tagged object remains (the object stays active, so that FixedUpdate runs).
/// </summary>
public class ListenerActivator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (GameObject.FindGameObjectsWithTag("Player").Length == 0)
        {
            GetComponent<AudioListener>().enabled = true;
        }
    }
}
