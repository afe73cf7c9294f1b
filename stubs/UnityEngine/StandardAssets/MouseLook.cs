// Stand-in for the engine's standard-asset MouseLook: turns its transform by the mouse axes (yaw about Y, clamped pitch about X).
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }

    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15f;
    public float sensitivityY = 15f;
    public float minimumY = -60f;
    public float maximumY = 60f;

    // 1 for normal look, -1 for an inverted vertical axis.
    public float inversionScalar = 1f;

    float pitch;

    void Start()
    {
        float x = transform.localEulerAngles.x;
        pitch = -(x > 180f ? x - 360f : x);
    }

    void Update()
    {
        if (axes == RotationAxes.MouseX)
        {
            transform.Rotate(0f, Input.GetAxis("Mouse X") * sensitivityX, 0f);
            return;
        }
        pitch = Mathf.Clamp(pitch + Input.GetAxis("Mouse Y") * sensitivityY * inversionScalar, minimumY, maximumY);
        float yaw = transform.localEulerAngles.y;
        if (axes == RotationAxes.MouseXAndY)
            yaw += Input.GetAxis("Mouse X") * sensitivityX;
        transform.localEulerAngles = new Vector3(-pitch, yaw, 0f);
    }
}
