/*
 * Rotates this transform from the mouse axes on PC, or from the cross-platform Horizontal2 and
 * Vertical2 axes otherwise, a choice made once at Start from the parent PCController. Yaw is added
 * to the current angle each frame, while pitch is kept in rotationY, clamped, and applied negated.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class LookAround : MonoBehaviour
{

    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;
    private float axisX;
    private float axisY;
    /// <summary>
    /// This is read only in Start, so changing the PCController flag later has no effect here.
    /// </summary>
    private bool pcFlag;
    float rotationY = 0F;

    void Update()
    {
        if (pcFlag)
        {
            axisX = Input.GetAxis("Mouse X");
            axisY = Input.GetAxis("Mouse Y");
        }
        else
        {
            axisX = (CrossPlatformInputManager.GetAxis("Horizontal2"));
            axisY = (CrossPlatformInputManager.GetAxis("Vertical2"));
        }
        if (axes == RotationAxes.MouseXAndY)
        {
            float rotationX = transform.localEulerAngles.y + axisX * sensitivityX;

            // Pitch accumulates in rotationY rather than being read back from the transform,
            // because localEulerAngles reports 0 to 360 and would defeat the clamp.
            rotationY += axisY * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

            // Negating the pitch makes positive input tilt upward, since a positive X rotation
            // points down.
            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
        }
        else if (axes == RotationAxes.MouseX)
        {
            transform.Rotate(0, axisX * sensitivityX, 0);
        }
        else
        {
            rotationY += axisY * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
        }
    }

    void Start()
    {
        pcFlag = GetComponentInParent<PCController>().PCflag;
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;

    }
}
