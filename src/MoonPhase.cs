/*
 * Drives the moon's brightness curves and phase events from the angle between the sun's and moon's
 * forward directions. Start records the peak values of specific curve keys. Update rescales those
 * keys each frame by angle/180, so 0° (aligned) is dark and 180° (opposite) is full. Update also
 * switches between five phase events, each covering a 45° band.
 */
using UnityEngine;

public class MoonPhase : MonoBehaviour {
    public Sun moon;
    public GameObject sunObject;
    public Sun sun;

    private float angle;

    private float maxLightBrightness;
    private float maxLightBrightness2;
    private float lightKeyTime;
    private float lightKeyTime2;
    private float maxAmbientBrightness;
    private float ambientKeyTime;
    private float maxFlareBrightness;
    private float maxFlareBrightness2;
    private float flareKeyTime;
    private float flareKeyTime2;
    private float maxShaftBrightness;
    private float maxShaftBrightness2;
    private float shaftKeyTime;
    private float shaftKeyTime2;

    public GameEvent fullMoon;
    public GameEvent newMoon;
    public GameEvent crescent;
    public GameEvent quarter;
    public GameEvent gibbous;

    private GameEvent currentEvent;

    // Use this for initialization
    void Start() {
        if (moon == null)
            moon = gameObject.GetComponent<Sun>();
        if (sun == null)
            sun = sunObject.GetComponent<Sun>();

        // These fixed key indices need lightGraph to have at least 4 keys, flareGraph and
        // sunshaftGraph at least 3, and ambientLightGraph at least 2.
        maxLightBrightness = moon.lightGraph.keys[2].value;
        lightKeyTime = moon.lightGraph.keys[2].time;

        maxLightBrightness2 = moon.lightGraph.keys[3].value;
        lightKeyTime2 = moon.lightGraph.keys[3].time;

        maxFlareBrightness = moon.flareGraph.keys[1].value;
        flareKeyTime = moon.flareGraph.keys[1].time;

        maxFlareBrightness2 = moon.flareGraph.keys[2].value;
        flareKeyTime2 = moon.flareGraph.keys[2].time;

        maxAmbientBrightness = moon.ambientLightGraph.keys[1].value;
        ambientKeyTime = moon.ambientLightGraph.keys[1].time;

        maxShaftBrightness = moon.sunshaftGraph.keys[1].value;
        shaftKeyTime = moon.sunshaftGraph.keys[1].time;

        maxShaftBrightness2 = moon.sunshaftGraph.keys[2].value;
        shaftKeyTime2 = moon.sunshaftGraph.keys[2].time;

        fullMoon = EventMaster.GetEvent("FullMoon");
        newMoon = EventMaster.GetEvent("NewMoon");
        crescent = EventMaster.GetEvent("CrescentMoon");
        quarter = EventMaster.GetEvent("QuarterMoon");
        gibbous = EventMaster.GetEvent("GibbousMoon");
    }

    

    // Update is called once per frame
    void Update() {
        // The result lies between 0 and 180 degrees.
        angle = Vector3.Angle(sunObject.transform.forward, gameObject.transform.forward);
        // Example: angle 90 with the moon 45° above the horizon gives 0.5 × 0.5 = 0.25. A moon
        // below the horizon gives 0.
        EnvironmentControl.instance.moonPower = (angle/180) * Mathf.Clamp01(moon.angleFromHorizon/90);
        // Scaling always starts from the peak cached in Start, not the current key value, so
        // repeated frames do not shrink the curve further and further.
        moon.lightGraph.MoveKey(2, new Keyframe(lightKeyTime, (maxLightBrightness * angle) / 180));
        moon.lightGraph.MoveKey(3, new Keyframe(lightKeyTime2, (maxLightBrightness2 * angle) / 180));

        moon.flareGraph.MoveKey(1, new Keyframe(flareKeyTime, (maxFlareBrightness * angle) / 180));
        moon.flareGraph.MoveKey(2, new Keyframe(flareKeyTime2, (maxFlareBrightness2 * angle) / 180));

        moon.ambientLightGraph.MoveKey(1, new Keyframe(ambientKeyTime, (maxAmbientBrightness * angle) / 180));

        moon.sunshaftGraph.MoveKey(1, new Keyframe(shaftKeyTime, (maxShaftBrightness * angle) / 180));
        moon.sunshaftGraph.MoveKey(2, new Keyframe(shaftKeyTime2, (maxShaftBrightness2 * angle) / 180));

        // The bands do not overlap and the current phase is skipped, so a change happens only when
        // the angle crosses a band edge, and at most once per frame.
        if (currentEvent != newMoon && angle < 22.5f)
            changePhase(newMoon);
        else if (currentEvent != crescent && angle >= 22.5f && angle < 67.5f)
            changePhase(crescent);
        else if (currentEvent != quarter && angle >= 67.5f && angle < 112.5f)
            changePhase(quarter);
        else if (currentEvent != gibbous && angle >= 112.5f && angle < 157.5f)
            changePhase(gibbous);
        if (currentEvent != fullMoon && angle >= 157.5f)
            changePhase(fullMoon);
    }

    void changePhase(GameEvent newEvent) {
        // On the first change there is no previous event to end.
        if (currentEvent)
            currentEvent.EndEvent();
        newEvent.StartEvent();
        currentEvent = newEvent;
    }
}
