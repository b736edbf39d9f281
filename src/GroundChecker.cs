/*
 * Shows resetButton while a Ground-tagged collider is inside this object's trigger and hides it
 * otherwise. ResetPosition lifts the Player-tagged object to five units above this object and
 * replaces its rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class GroundChecker : MonoBehaviour {

    public Button resetButton;
    private GameObject player;
    /// <summary>
    /// Starts true, so the button stays hidden until the first Ground entry.
    /// </summary>
    private bool onGround = true;
	void Start () {

	    if(!player){
	        player = GameObject.FindGameObjectWithTag("Player");
	    }

	}
	
	// Update is called once per frame
	void Update () {
        if (onGround)
        {
            resetButton.active = false;
        }
        else {
            resetButton.active = true;
        }
	}

    public void ResetPosition() {
        player.transform.position = new Vector3(player.transform.position.x, transform.position.y + 5, player.transform.position.z);
        player.transform.rotation = new Quaternion();
    }

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag.Equals("Ground")){
            // The flag is cleared on entry and set on exit, so the button follows overlap with
            // Ground.
            onGround = false;
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.gameObject.tag.Equals("Ground"))
        {
            onGround = true;
        }
    }
    
}
