using UnityEngine;

public class PointAlongWind : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame

    void Update()
    {
        // Only yaw is set; any tilt on other axes is overwritten each frame.
        transform.eulerAngles = new Vector3(0, WindMaster.windDirectionDegrees, 0);
    }
}
