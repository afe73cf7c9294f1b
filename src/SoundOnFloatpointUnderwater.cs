/*
 * Plays this object's AudioSource once each time the float point's depth plus offset rises above
 * zero. It re-arms only after that value drops back to zero or below.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(FloatPoint2))]
public class SoundOnFloatpointUnderwater : MonoBehaviour
{
    public float offsetAboveWater = 0f;

    bool _readyToPlay = true;

    FloatPoint2 floatPoint;

    void Start()
    {
        floatPoint = GetComponent<FloatPoint2>();
    }
	
    void Update()
    {
        // With an offset of 0.2, the sound plays once currentDepth goes above -0.2.
        if (floatPoint.currentDepth + offsetAboveWater > 0f)
        {
            if (_readyToPlay)
            {
                GetComponent<AudioSource>().Play();
                _readyToPlay = false;
            }
        }
        else
            _readyToPlay = true;
    }
}
