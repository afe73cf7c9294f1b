/*
 * Spawns from a group of prefabs in a repeatable way based on a transform's virtual position.
 * DoesSpawn rolls against spawnChance using offset coordinates and rejects positions recorded as
 * consumed. ChoosePrefab then makes a weighted pick from the same position. Consume records the
 * position under "SSGO" plus saveKey, the same key DoesSpawn checks, so a consumed spawn stays
 * gone.
 */
using UnityEngine;

public class StaticSpawnGroupObject : MonoBehaviour 
{
    [Tooltip("The transform whose position is used to choose the prefab")]
    public Transform staticPosition;
    public string saveKey;
    public SpawnGroupPrefab[] possibles;
    [Range(0.0F, 1.0F)]
	public float spawnChance = 1.0F;
    [Tooltip("This object can be destroyed or consumed in some way.")]
    public bool consumable = true;

    public void Consume()
    {
        // The "SSGO" prefix must match the one used in DoesSpawn or consumption would never be
        // seen.
        string actualSaveKey = "SSGO"+ saveKey;
        Vector3 vPos = staticPosition.GetVirtualPosition();
        StaticPositionalSaveMaster.instance.AddPosition(actualSaveKey, vPos);
    }

	void Start () 
    {        
        // staticPosition defaults to this transform, and it must be set before DoesSpawn reads it.
        if (staticPosition == null) { staticPosition = transform; }
        if (saveKey.Length == 0 && consumable)
        {
            // The fallback key becomes the name plus "SSGO", so the stored key reads "SSGO", then
            // the name, then "SSGO" again.
            saveKey = name+"SSGO";
            Debug.LogError("Consumable Static spawn group object requires a save identifier string", this);
        }

		if (DoesSpawn())
		{
			GameObject prefab = ChoosePrefab();
			if (prefab)
			{
				// The position picks the prefab, but the spawned object is placed at this object's
				// own position and rotation, as its child.
				GameObject spawned = Instantiate(prefab, transform.position, transform.rotation) as GameObject;
				spawned.transform.parent = transform;
			}
		}
	}

    void OnDrawGizmos()
    {
        // Draws a cyan cube 0.3 units wide in the editor to mark where the group spawns.
        Gizmos.color = Color.cyan;
        Gizmos.DrawCube(transform.position, new Vector3(0.3F, 0.3F, 0.3F));
    }

	GameObject ChoosePrefab()
	{
		WeightedSelector<SpawnGroupPrefab> selector = new WeightedSelector<SpawnGroupPrefab>();
		foreach(SpawnGroupPrefab spawn in possibles)
		{
			selector.Add(spawn, spawn.chance);
		}

		float totalWeight = selector.GetTotalWeight();

        if (staticPosition == null) { staticPosition = transform; }
        Vector3 vPos = staticPosition.GetVirtualPosition();
        // The pick uses x and z, and spans 0 to the sum of all chances.
        float pickValue = RandomLibrary.Range (vPos.x, vPos.z, 0.0F, totalWeight);
        SpawnGroupPrefab selection = selector.Select(pickValue);
        GameObject obj = selection.prefab;
        return obj;
	}

	bool DoesSpawn()
	{
		//similar logic to the other one but use normalized value
        Vector3 vPos = staticPosition.GetVirtualPosition();
        // Adding 301 and 1029 to the coordinates makes this roll differ from the prefab pick at
        // the same position. With spawnChance 1.0, any value up to 1 passes.
        if (RandomLibrary.NormalizedRand (vPos.x+301, vPos.z+1029) <= spawnChance)
        {
            // A consumed position returns false even after a passing roll.
            if (StaticPositionalSaveMaster.instance.HasPosition("SSGO" + saveKey, vPos))
            {
                return false;
            }
            return true;
        }
        return false;
	}
}
