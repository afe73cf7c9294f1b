/*
 * Applies intensity, range and colour to a light when run, changing each one only if its flag is
 * set.
 */
using UnityEngine;

public class SetLightAction : MonoBehaviour, IAction
{
    public Light targetLight;
    public bool setIntensity;
    public float intensity;
    public bool setRange;
    public float range;
    public bool setColor;
    public Color color;

    public void DoAction(object o)
    {
        if (!targetLight)
        {
            // If no light is assigned, a Light on this same object is cached here; if there is
            // none, nothing changes.
            targetLight = GetComponent<Light>();
        }

        if (targetLight)
        {
            if (setIntensity)
            {
                targetLight.intensity = intensity;
            }
            if (setRange)
            {
                targetLight.range = range;
            }
            if (setColor)
            {
                targetLight.color = color;
            }
        }
    }
}
