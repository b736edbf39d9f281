/*
 * At Start, activates one level layout and moves this object to its matching respawn point, and it
 * draws a blue gizmo sphere at each respawn point.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

    public GameObject[] levels;
    public GameObject[] playerRespawn;
	void Start () {
	    // Layouts cycle, so with 3 layouts level 5 uses index 1.
	    int layoutIndex = (MApplication.CurrentLevel - 1)%levels.Length;
        levels[layoutIndex].active = true;
        gameObject.transform.position = playerRespawn[layoutIndex].transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        foreach (GameObject g in playerRespawn)
        {
            Gizmos.DrawSphere(g.transform.position, 1f);
        }
    }
}
