/*
 * Eases this object toward the transform of the selected cameraPosition entry every frame, and
 * ChangeCameraPosition only swaps the target index.
 */
using UnityEngine;

public class CameraPositionController : MonoBehaviour
{
    public GameObject[] cameraPosition;
    public int currentPositionIndex = 0;
    public float speed;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame covers a speed * deltaTime fraction of the remaining gap, so movement slows
        // near the target, and a fraction of 1 or more snaps straight to it.
        gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, cameraPosition[currentPositionIndex].transform.position, speed * Time.deltaTime);
        gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, cameraPosition[currentPositionIndex].transform.rotation, speed * Time.deltaTime);
    }

    public void ChangeCameraPosition(int index)
    {
        currentPositionIndex = index;
    }

}
