// Stand-in for the standard assets' image effects: camera scripts whose settings are kept, with no image processing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class GlobalFog : MonoBehaviour
    {
        public float startDistance;
    }

    public class SunShafts : MonoBehaviour
    {
        public Transform sunTransform;
        public Color sunColor = Color.white;
        public float sunShaftIntensity = 1f;
    }

    public class Tonemapping : MonoBehaviour
    {
        public float middleGrey;
        public float white;
    }
}
