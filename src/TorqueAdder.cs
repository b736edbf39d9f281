using UnityEngine;

/// <summary>
/// Rotates by a fixed amount per frame, so speed depends on frame rate.
/// </summary>
public class TorqueAdder : MonoBehaviour {
    public Vector3 rotation;
	// Use this for initialization
	void Start () {
        
    }

    // Update is called once per frame
    void Update () {
        gameObject.transform.Rotate(rotation);
    }
}
