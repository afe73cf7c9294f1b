/*
 * Drives a beacon's glow each frame by writing a computed value to its renderer material's
 * _Brightness property, while holding the LensFlare brightness at zero. The value multiplies a
 * sun-angle curve, a sine blink whose rate gets a small random per-beacon offset, a fade near the
 * edge of the visible range, and maxBrightness. Distance is measured between the StayAtDistance
 * target and anchor; BeaconMaster sets that anchor to its own transform when it spawns a beacon.
 */
using UnityEngine;

public class Beacon : MonoBehaviour
{

    public float distanceVisible = 1000;
    public float distanceFade = 300;
    public float maxBrightness = 1.0f;
    private LensFlare flare;
    public float blinkSpeed = 1.0f;
    public AnimationCurve sunAngleBrightnessCurve;
    public bool isActive = true;
    StayAtDistance stayAtDistance;
    private float timeOffset;

    int brightnessIndex;

    void Start()
    {
        flare = gameObject.GetComponent<LensFlare>();
        stayAtDistance = gameObject.GetComponent<StayAtDistance>();

        // A per-beacon blink rate offset in the range -0.25 to 0.25 keeps neighbouring beacons
        // from pulsing in step.
        timeOffset = Random.Range(-0.25f, 0.25f);
        brightnessIndex = Shader.PropertyToID("_Brightness");
    }

    void Update()
    {
        updateFlare();
    }

    void SetFakeBeaconActive(bool setActive)
    {
        var beaconGridPos = GridPosition.GetGridPosition(stayAtDistance.target.transform.GetVirtualPosition().x, stayAtDistance.target.transform.GetVirtualPosition().z, IslandPlacement.instance.gridSquareSize);

        BeaconMaster.instance.SetFakeBeaconActive(beaconGridPos, setActive);
    }

    public void updateFlare()
    {
        // The flare is zeroed on every call, so the visible glow comes only from the material
        // value set below.
        flare.brightness = 0;

        if (isActive)
        {
            // With no anchor, or when inactive, the material is not written and keeps its last
            // brightness.
            if(stayAtDistance.anchor)
            {
                float distanceToDirect = Vector3.Distance(stayAtDistance.target.position, stayAtDistance.anchor.position);
    
                float brightness;
    
                if (distanceToDirect <= distanceVisible)
                {
                    brightness = sunAngleBrightnessCurve.Evaluate(EnvironmentControl.instance.sun.angleFromHorizon);
    
                    // This maps the sine into the range 0 to 1, so the beacon fully dims once per
                    // blink cycle.
                    brightness *= (1 + Mathf.Sin(Time.time * (blinkSpeed + timeOffset))) / 2;
    
                    // The fade starts at distanceVisible - distanceFade; with 1000 and 300, a
                    // distance of 850 gives (850-700)/300 = 0.5, sqrt 0.707, factor 0.293, and
                    // anything under 700 clamps to a factor of 1.
                    brightness *= 1 - Mathf.Pow(Mathf.Clamp01((distanceToDirect - (distanceVisible - distanceFade)) / distanceFade), 0.5f);
    
                    brightness *= maxBrightness;
                }
                else
                {
                    brightness = 0;
                }
    
                GetComponent<Renderer>().material.SetFloat(brightnessIndex, brightness);
            }
        }
    }

}
