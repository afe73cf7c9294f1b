using UnityEngine;
/// <summary>
/// Any celestial body in Famine gets one of these to control its light and reflection output
/// <see cref="Sun"/>
/// </summary>
public class CelestialBody : MonoBehaviour {

    [Tooltip("Whether or not this body should affect the world's ambient lighting")]
    public bool affectAmbientLight = true;

    // Rotation
    [Range(0,360)]
    public float rotation;
    public float rotationSpeed = 1;
    public float rotationOffset;
    /// <summary>
    /// Holds the rotation left at the end of the last update, so changes made from outside, such as
    /// in the inspector, are moved into rotationOffset.
    /// </summary>
    float rotationCarry;

    // Elevation
    [Range(-1,1)]
    public float tilt;

    [Range(0, 360)]
    public float direction;

    [System.NonSerialized]
    public float angleFromHorizon;
    TimeObject currentTime;

    // Ambient light
    public AnimationCurve ambientLightGraph = new AnimationCurve(new Keyframe(-10f, 0), new Keyframe(45f, 1f));
    public AnimationCurve reflectionIntensityGraph = new AnimationCurve(new Keyframe(-10f, 0), new Keyframe(45f, 1f));
    public float reflectionIntensityGraphScalar = 1;
    public Color ambientLightColor = new Color(1, 1, 1);

    public virtual void beforeUpdate() {

    }

    public virtual void afterUpdate() {

    }

    public virtual void onCreate() {

    }

    void Start() {
        // Seeding the carry this way makes the first update treat the set rotation as the
        // difference from time zero.
        rotationCarry = rotation;
        if (affectAmbientLight) {
            EnvironmentControl.instance.registerCB(this);
        }
        onCreate();
    }

    void Update() {
        beforeUpdate();
        updateRotation();
        updatePosition();
        afterUpdate();
    }

    void OnDestroy() {
        if (affectAmbientLight) {
            EnvironmentControl.instance.unregisterCB(this);
        }
    }

    void updatePosition() {
        // Rotation = Rotation around local z-axis
        // Tilt = rotation around local x-axis
        // Direction = Rotation around local -y-axis
        float tiltComp = 1 - Mathf.Abs(tilt);

        gameObject.transform.rotation = Quaternion.Euler(0, direction, 0);

        var quat = Quaternion.AngleAxis(rotation, new Vector3(tiltComp * Mathf.Cos(Mathf.Deg2Rad * direction), tilt, tiltComp * -1 * Mathf.Sin(Mathf.Deg2Rad * direction))) * Quaternion.AngleAxis(direction, Vector3.up);

        gameObject.transform.rotation = quat;
    }

    /// <summary>
    /// A simple algo to determine the bodies new rotation for the next update
    /// </summary>
    void updateRotation() {
        if (!TimeMaster.instance)
            return;
        
        // Update the rotation with the offset from last frame
        rotationOffset += rotation - rotationCarry;
        
        // With rotationSpeed 1 this is one full turn per 86400 time units. For example, 21600
        // gives 90 degrees.
        rotation = (float)(TimeMaster.GetInstance().time.primaryTime * rotationSpeed * 360.0 / 86400.0 % 360.0);

        // Apply the offset
        rotation += rotationOffset;

        // Simple bounds controller
        // Rotation
        if (rotation >= 360) {
            rotation = rotation % 360;
        }
        else if (rotation < 0) {
            // Negative values wrap into the 0 to 360 range, so -30 becomes 330.
            rotation = 360 - Mathf.Abs(rotation % 360);
        }
        
        // Rotation offset
        if (rotationOffset >= 360) {
            rotationOffset = rotationOffset % 360;
        }
        else if (rotationOffset < 0) {
            rotationOffset = 360 - Mathf.Abs(rotationOffset % 360);
        }

        // Whats the new angleFromHorizon?
        rotationCarry = rotation;
        // The result is in degrees above the horizon: positive when the body's -forward points
        // upward, and 90 when it points straight up.
        angleFromHorizon = 90 - Vector3.Angle(Vector3.up, -gameObject.transform.forward);
    }

    public float reflectionIntensity {
        get {
            return reflectionIntensityGraph.Evaluate(angleFromHorizon) * reflectionIntensityGraphScalar;
        }
    }
}
