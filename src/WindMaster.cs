/*
 * Produces a global wind direction and strength from Perlin noise sampled along the game clock,
 * and exposes them through static properties that read the single instance. Those properties throw
 * if no WindMaster has run Awake. Direction and strength are sampled on separate noise rows, so
 * they vary independently.
 */
using UnityEngine;

public class WindMaster : MonoBehaviour
{
    public static WindMaster instance;

    float _windDirectionDegrees;

    public bool isNoiseBased = true;

    // noise based wind

    public float directionTransitionVolatility = 0.00001f;
    public float strengthTransitionVolatility = 0.001f;
    public float gustVolatility = 1;

    public float windStrengthMultiplier = 1;
    public float gustMultiplier = 1;

    public float currentStrength = 1;

    float _strength = 1;

    Vector3 _windDirection = new Vector3(0, 0, 0);

    public static Vector3 windDirection
    {
        get { return instance._windDirection; }
    }

    public static float windDirectionDegrees
    {
        get { return instance._windDirectionDegrees; }
    }

    public static float strength
    {
        get { return instance._strength; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (isNoiseBased)
        {
            // The time is reduced modulo a constant before the float cast, which keeps x in a
            // bounded range where float precision holds up.
            float x = (float)(TimeMaster.primaryTime % 315360000);

            // Perlin noise falls roughly between 0 and 1, so the direction can cover up to three
            // full turns, and windDirectionDegrees can exceed 360.
            float directionTurns = 3 * Mathf.PerlinNoise(x * directionTransitionVolatility, 0);

            // Sine on x and cosine on z give 0 turns as +z and 0.25 turns as +x, which matches a y
            // rotation in degrees.
            float _x = Mathf.Sin(directionTurns * 2 * 3.141592f);
            float _z = Mathf.Cos(directionTurns * 2 * 3.141592f);

            _windDirection = Vector3.Normalize(new Vector3(_x, 0, _z));

            _windDirectionDegrees = directionTurns * 360;   

            // A slow strength layer is added to a faster gust layer; each is scaled by its own
            // multiplier, so with both at 1 the strength can reach about 2.
            _strength = windStrengthMultiplier * Mathf.PerlinNoise(x * strengthTransitionVolatility, 100) + gustMultiplier * Mathf.PerlinNoise(x * gustVolatility, 200);

            // This public mirror is what WindSound reads through the instance.
            currentStrength = _strength;
        }
    }
}
