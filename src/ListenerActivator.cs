using UnityEngine;

/// <summary>
/// Re-enables this object once no Player-tagged object remains.
/// </summary>
public class ListenerActivator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate()
    {
        if (GameObject.FindGameObjectsWithTag("Player").Length == 0)
        {
            gameObject.active = true;
        }
    }
}
