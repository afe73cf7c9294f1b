/*
 * Pushes one shared wind vector into the _WaveAndDistance property of every foliage material that
 * registers. The first instance to Start creates a separate FoliageWind object as the master,
 * which runs a coroutine that rewrites the vector on every material each frame. Every other
 * instance adds the material in its renderer's slot matIndex to the static list, skipping any
 * already listed. FoliageWindMaster updates the static windVector.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class FoliageWind : MonoBehaviour
{
    public int matIndex = 1;
    private int _windPropertyID;
    private Material _mat;

    /// <summary>
    /// Static, so the list survives across instances and scenes; materials are never removed.
    /// </summary>
    public static List<Material> sharedMaterials = new List<Material>();
    public static Vector4 windVector = new Vector4(12.0f, 3.6f, 1.0f, 1.0f);

    public static FoliageWind masterInstance;

    public IEnumerator UpdateSharedMaterials()
    {
        int windID = Shader.PropertyToID("_WaveAndDistance");

        while (true)
        {
            foreach (Material mat in sharedMaterials)
            {
                mat.SetVector(windID, windVector);
            }

            yield return null;
        }
    }

    void Start()
    {
        // The created master's own Start sees that it is the master and adds no material of its
        // own.
        if (!masterInstance)
        {
            GameObject go = new GameObject("FoliageWind");
            masterInstance = go.AddComponent<FoliageWind>();

            masterInstance.StartCoroutine(masterInstance.UpdateSharedMaterials());
        }

        if (this != masterInstance)
        {
            // This throws if the renderer has fewer than matIndex + 1 materials.
            Material mat = GetComponent<Renderer>().sharedMaterials[matIndex];

            if (!sharedMaterials.Contains(mat))
            {
                sharedMaterials.Add(mat);
            }
        }
    }
}
