/*
 * Reconfigures a legacy ParticleEmitter every frame from the current wind strength and direction,
 * so drift speed, spread, size and lifetime follow the wind. Drift velocity is further scaled by
 * _speedScalar, which a coroutine eases toward 1 when the PlayerOnBoat event starts and toward
 * 0.05 when it ends.
 */
using UnityEngine;
using System.Collections;

public class FloatyController : MonoBehaviour
{
    public bool isAffectedByWind = true;
    public float size = 1;
    public float lifeTime = 5;
    public float rndVelocity = 0.1f;
    public Color particleColor = Color.white;
    public float velocityFromWind = 0.2f;
    public float lifetimeReductionFromWind = 0.1f;
    public float rndVelocityFromWind = 1.0f;
    public float sizeFromWind = 0;

    public float scalarLerpSpeed = 1.0f;

    public float offBoatScalar = 0.05f;
    private float _speedScalar = 0.1f;

    ParticleEmitter pEmitter;

    void Awake()
    {
        pEmitter = GetComponent<ParticleEmitter>();
    }

    void Update()
    {
        // WindMaster.windDirection is normalized, so drift speed is linear in both wind strength
        // and _speedScalar.
        pEmitter.worldVelocity = WindMaster.windDirection * WindMaster.strength * velocityFromWind * _speedScalar;

        float rnd = rndVelocity + rndVelocityFromWind * WindMaster.strength;
        pEmitter.rndVelocity = new Vector3(rnd, rnd, rnd);
        pEmitter.minSize = size;
        pEmitter.maxSize = size + sizeFromWind * WindMaster.strength;
        // Stronger wind shortens particle life: lifeTime 5, reduction 0.1 and strength 2 give 5 /
        // 1.2, about 4.17 seconds.
        pEmitter.minEnergy = lifeTime / (1 + lifetimeReductionFromWind * WindMaster.strength);
        pEmitter.maxEnergy = lifeTime / (1 + lifetimeReductionFromWind * WindMaster.strength);
    }

	void Start() 
	{
        GameEvent onWaterEvent = EventMaster.GetEvent("PlayerOnBoat");

        // If the event does not exist, the scalar never changes from its initial 0.1.
        if(onWaterEvent)
        {
            onWaterEvent.startAction += OnEnterBoat;
            onWaterEvent.endAction += OnExitBoat;
        }
	}
	
    void OnEnterBoat()
    {
        StartCoroutine("LerpSpeedScalar", 1f);
    }

    void OnExitBoat()
    {
        StartCoroutine("LerpSpeedScalar", 0.05f);
    }

    /// <summary>
    /// The coroutine eases from whatever value the scalar holds when it starts, so a boat toggle
    /// mid-transition carries on from the current value.
    /// </summary>
    IEnumerator LerpSpeedScalar(float val)
    {
        float initial = _speedScalar;
        float t = 0;

        while(t < 1.0f)
        {
            // With scalarLerpSpeed 1 the ease takes about one second; Lerp clamps t, so an
            // overshoot on the last step still lands exactly on val.
            t += Time.deltaTime * scalarLerpSpeed;
            _speedScalar = Mathf.Lerp(initial, val, t);
            yield return null;
        }
    }
}
