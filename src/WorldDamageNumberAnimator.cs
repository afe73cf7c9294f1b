/*
 * Moves a floating damage number under its own velocities. It starts with an upward speed plus a
 * random extra amount and a random sideways drift on x and z. A damping factor grows over time and
 * pulls every velocity toward zero.
 */
using UnityEngine;

public class WorldDamageNumberAnimator : MonoBehaviour
{
    public RectTransform number;

    public float startYVelocity = 4;
    public float randomYVelocity;
    public float yAcceleration;
    public float xAcceleration;
    public float randomXAcceleration = 4;
    public float zAcceleration;
    public float randomZAcceleration = 4;
    public float damp;
    public float dampAcceleration = 1f;

    public bool animate = true;

    private float xVelocity;
    private float yVelocity;
    private float zVelocity;

    void Start()
    {
        if (number == null)
        {
            number = gameObject.GetComponentInChildren<RectTransform>();
        }

        // Seeds Unity's global random generator from the whole seconds of Time.time, so numbers
        // started in the same second draw the same random values.
        Random.seed = (int)Time.time;

        yVelocity += startYVelocity + Random.value * randomYVelocity;
        // (Random.value - 0.5) * 2 lies between -1 and 1, so the default of 4 becomes a drift
        // between -4 and 4.
        randomXAcceleration = randomXAcceleration * (Random.value - .5f) * 2;
        randomZAcceleration = randomZAcceleration * (Random.value - .5f) * 2;
    }


    // Update is called once per frame
    void Update ()
    {
        if (animate)
        {
            // xAcceleration and zAcceleration are added per frame, while only the random parts are
            // scaled by deltaTime.
            xVelocity += xAcceleration + randomXAcceleration * Time.deltaTime;
            zVelocity += zAcceleration + randomZAcceleration * Time.deltaTime;
            yVelocity += yAcceleration * Time.deltaTime;

            Vector3 translate = new Vector3(xVelocity, yVelocity, zVelocity);

            transform.Translate(translate * Time.deltaTime, Space.Self);

            damp += dampAcceleration*Time.deltaTime;

            // damp grows by dampAcceleration each second, so each frame's lerp removes a growing
            // share of the velocity. For example, damp 2 at 60 fps removes about 3% per frame.
            yVelocity = Mathf.Lerp(yVelocity, 0, Time.deltaTime*damp);
            xVelocity = Mathf.Lerp(xVelocity, 0, Time.deltaTime * damp);
            zVelocity = Mathf.Lerp(zVelocity, 0, Time.deltaTime * damp);
        }

        

        
	}
}
