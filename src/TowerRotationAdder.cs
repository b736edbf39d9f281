using UnityEngine;

public class TowerRotationAdder : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Each Speedup level adds 0.1 to yaw sensitivity.
        gameObject.GetComponent<LookAround>().sensitivityX += 0.1f*BaseProfile.Speedup;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
