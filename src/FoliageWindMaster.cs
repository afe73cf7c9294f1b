/*
 * Advances the shared foliage wind phase each frame by windSpeed and sets the other components
 * that FoliageWind pushes to materials.
 */
using UnityEngine;

public class FoliageWindMaster : MonoBehaviour
{
    public float windSpeed = 1.0f;
    public float stretch = 5.0f; 

    void Update()
    {
        // The y component accumulates as a running phase; w is left at 0 by the three-argument
        // constructor.
        FoliageWind.windVector = new Vector4(1.0f, FoliageWind.windVector.y + windSpeed * Time.deltaTime, 0.8f + windSpeed / (stretch));
    }
}
