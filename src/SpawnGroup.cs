using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Spawns prefabs in the world, and handles their respawn timer.
/// </summary>
public class SpawnGroup : Conditional, ISavable
{
    /// <summary>
    /// Weighted list of prefabs to spawn. The actual prefab spawned depends on the weights.
    /// </summary>
    public List<SpawnGroupPrefab> prefabs = new List<SpawnGroupPrefab>();

    /// <summary>
    /// The total number of units that can be alive at any one time.
    /// </summary>
    public int maxCount;

    /// <summary>
    /// Shows the number of pending respawn times after the last queue; it is not updated when
    /// entries are consumed.
    /// </summary>
    public int spawnsQueued;

    /// <summary>
    /// Valid locations where units can spawn. Uses a data box because we over suggest max count possibilities, but 
    /// don't want them to appear; a SpawnGroupPosition isn't a struct with a relatedunit field because you want the spawn
    /// position to be serializeable in vertex data if need be.
    /// </summary>
    public List<SpawnGroupPosition> spawnPositions = new List<SpawnGroupPosition>();

    public bool spawnOnStart;
    public float respawnHours = 12;
    public float respawnVariance = 6;
    /// <summary>
    /// If true, cause all death events to notify this spawn group, which queues a respawn.
    /// </summary>
    public bool respawnEnabled = false;

    /// <summary>
    /// Chance that the spawn group will entirely skip spawning this iteration.
    /// </summary>
    public float skipSpawnChance;

    public bool canSpawnNearPlayer;

    /// <summary>
    /// Compared as a squared distance, so 30 units means 900 in OutsideNoSpawnRadius.
    /// </summary>
    private float _playerNoSpawnRadius = 30;

    /// <summary>
    /// The larger the number, the more weighted chance is altered. 
    /// In the simple example of 1 prefab at chance 1, and 1 prefab at chance 2, at scalar 0 you'd be 50/50.
    /// At scalar 1 you'd be 33/66 (2/3). At scalar 2, you'd be 20/80. Etc.
    /// </summary>
    public float weightScalar = 1f;

    /// <summary>
    /// Absolute TimeMaster.seconds values, kept sorted ascending so only index 0 needs checking.
    /// </summary>
    private List<double> _respawnTimes = new List<double>();

    [HideInInspector]
    public Vector3 lastKilledPosition;

    private int _currentSpawnedCount;

    public event Action<int> spawnCountChantedEvent;

    [System.Serializable]
    public class SpawnGroupPosition
    {
        public Transform transform;
        /// <summary>
        /// We relate this field in editor  because we want this field to go to scene file and reference would be lost.
        /// </summary>
        [System.NonSerialized]
        public SpawnGroupUnit relatedUnit;

        public SpawnGroupPosition()
        {

        }

        public SpawnGroupPosition(Transform t)
        {
            transform = t;
        }
    }

    public bool saveSpawnCount = true;

    /// <summary>
    /// Unique set of tags for saving, so that we can multiple spawn groups on the same node.
    /// </summary>
    public int saveSpawnCountID;

    public string[] tags;

    public void AddSpawnPosition(Transform t)
    {
        spawnPositions.Add(new SpawnGroupPosition(t));
    }

    public void InitialSpawn()
    {
        // Each attempt may fail and queue a respawn instead, so fewer than maxCount may appear at
        // once.
        for (int i = 0; i < maxCount; i++)
        {
            Spawn();
        }
    }

    public void OnSpawnDead(SpawnGroupUnit unit)
    {
        lastKilledPosition = unit.transform.position;
        // Goes through the property so listeners get the new count.
        currentSpawnedCount--;
        // Saves right away so the lower count survives a reload.
        SaveMaster.Save(IslandPlacement.instance);

        if (!respawnEnabled)
        {
            // Without respawn, the slot keeps its dead relatedUnit reference, so ForceSpawn will
            // never reuse that position.
            return; // We don't care about death here, it will heal on game save.
        }

        // Clears every slot holding this unit before queuing, so the respawn can find a free
        // position.
        foreach (SpawnGroupPosition spawnPos in spawnPositions)
        {
            if (spawnPos.relatedUnit == unit)
            {
                spawnPos.relatedUnit = null;
            }
        }

        QueueSpawn();
    }

    public void DespawnAll()
    {
        foreach (SpawnGroupPosition spawnPos in spawnPositions)
        {
            if (spawnPos.relatedUnit)
            {
                spawnPos.relatedUnit.Despawn();
            }
        }
    }

    public void OnSave(string prefix)
    {
        // Units are saved individually from spawn group, so no problem, we may need to change this if performance needed, but it should all be tied to castles/tougher enemies in the future versus simple things that can be respawned.
        if (saveSpawnCount)
        {
            // The key uses the object name plus saveSpawnCountID; groups with the same name and ID
            // share one saved count.
            SaveFlags.instance.SaveInt("SGCount" + this.name + saveSpawnCountID.ToString(), _currentSpawnedCount);
        }
    }

    public void OnLoad(string prefix)
    {
        int savedCount;
        if (saveSpawnCount && SaveFlags.instance.GetInt("SGCount" + this.name + saveSpawnCountID.ToString(), out savedCount))
        {
            // Clamped so a save made with a larger maxCount cannot overfill the group.
            savedCount = Mathf.Min(savedCount, maxCount);

            for (int i = 0; i < savedCount; i++)
            {
                Spawn();
            }

            // Slots that were empty at save time are queued for a timed respawn rather than filled
            // at once.
            for (int i = 0; i < maxCount - savedCount; i++)
            {
                QueueSpawn();
            }
        }
        else // Just do the default
        {
            InitialSpawn();
        }
        
    }

    public void OnDeleteSave(string prefix)
    {
        // Removes the count that OnSave writes, from the same store.
        SaveFlags.instance.RemoveInt("SGCount" + this.name + saveSpawnCountID.ToString());
    }

    protected override void Start()
    {
        base.Start();

        // The respawn loop starts before any initial spawn, so failed attempts queued there are
        // still processed.
        OnStart();

        if (spawnOnStart)
        {
            InitialSpawn();
        }
    }

    protected virtual void OnStart()
    {
        StartCoroutine(RespawnCoroutine());
    }

    private void Spawn()
    {
        // A skipped or blocked attempt is not lost; it is queued again for the next respawn time.
        if (!CheckConditions() || UnityEngine.Random.value <= skipSpawnChance)
        {
            QueueSpawn();
            return;
        }

        ForceSpawn();
    }

    void ForceSpawn()
    {
        SpawnGroupPosition spawnPos;

        if (canSpawnNearPlayer)
        {
            // With no free position, SelectRandom's result is null and nothing spawns and nothing
            // is queued.
            spawnPos = spawnPositions.Where(p => p.relatedUnit == null).ToList().SelectRandom();
        }
        else
        {
            spawnPos = spawnPositions.Where(p => p.relatedUnit == null 
                                             && OutsideNoSpawnRadius(p.transform.position)).ToList().SelectRandom();
            // Every free slot being near the player counts as a failed attempt that is retried
            // later.
            if (spawnPos == null)
            {
                QueueSpawn();
                return;
            }
        }

        if (spawnPos != null)
        {
            GameObject chosenPrefab = ChoosePrefab();
            if (chosenPrefab == null)
            {
                Debug.LogError(this.name + "SpawnGroup chosen prefab was null");
                return;
            }

            // Parented to the group so the group's transform owns all spawned units.
            GameObject go = Instantiate(chosenPrefab, spawnPos.transform.position, spawnPos.transform.rotation) as GameObject;
            go.transform.parent = this.transform;

            // Do spawn game object stuff here.
            SpawnGameObject spawner = go.GetComponent<SpawnGameObject>();
            if (spawner)
            {
                // A SpawnGameObject acts as a factory; its result replaces the placeholder, and a
                // null result is retried later.
                GameObject spawnedObj = spawner.Spawn();

                if (spawnedObj)
                {
                    spawnedObj.transform.parent = this.transform;
                    Destroy(go);
                    go = spawnedObj; // We destroy and replace
                }
                else
                {
                    Destroy(go);
                    QueueSpawn();
                    return;
                }
            }

            SpawnGroupUnit sgu = go.GetComponent<SpawnGroupUnit>();
            if (sgu == null)
            {
                // Ensures every spawned object can report its death back to this group.
                sgu = go.AddComponent<SpawnGroupUnit>();
            }
            sgu.group = this;
            // Marks the position as occupied until OnSpawnDead clears it.
            spawnPos.relatedUnit = sgu;
            currentSpawnedCount++;
        }
    }

    bool OutsideNoSpawnRadius(Vector3 pos)
    {
        if ((pos - Player.instance.transform.position).sqrMagnitude > _playerNoSpawnRadius * _playerNoSpawnRadius)
        {
            return true;
        }
        return false;
    }

    GameObject ChoosePrefab()
    {
        WeightedSelector<SpawnGroupPrefab> spawnChooser = new WeightedSelector<SpawnGroupPrefab>();
        foreach (SpawnGroupPrefab p in prefabs)
        {
            // Chance is raised to weightScalar. Example: chances 1 and 2 with scalar 2 give
            // weights 1 and 4, so 20% and 80%.
            spawnChooser.Add(p, Mathf.Pow(p.chance, weightScalar));
        }
        return spawnChooser.Select().prefab;
    }

    int GetActiveSpawnCount()
    {
        return spawnPositions.Count(n => n.relatedUnit != null);
    }

    void QueueSpawn()
    {
        // Example: 12 hours with variance 6 picks a delay between 6 and 18 hours of game time.
        float queuedSpawnHours = respawnHours + UnityEngine.Random.Range(-respawnVariance, respawnVariance);
        // Converts hours to seconds and adds the current game time, giving an absolute deadline.
        _respawnTimes.Add(queuedSpawnHours * 60 * 60 + TimeMaster.seconds);
        spawnsQueued = _respawnTimes.Count;

        // Kept sorted so the earliest deadline is always first.
        _respawnTimes.Sort();
    }

    IEnumerator RespawnCoroutine()
    {
        while (true)
        {
            // Processes every due entry in one tick; a Spawn that fails re-queues with a new
            // future time, so the loop ends.
            while (NextRespawnReady())
            {
                _respawnTimes.RemoveAt(0);
                Spawn();
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    public int currentSpawnedCount
    {
        get
        {
            return _currentSpawnedCount;
        }
        set
        {
            _currentSpawnedCount = value;
            if (spawnCountChantedEvent != null)
            {
                // Fired on every set, even when the value is unchanged.
                spawnCountChantedEvent(_currentSpawnedCount);
            }
        }
    }

    bool NextRespawnReady()
    {
        // A strict comparison, so an entry becomes due only after its exact time has passed.
        if (_respawnTimes.Count > 0 && _respawnTimes[0] < TimeMaster.seconds)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Default SpawnItem class.
/// </summary>
[System.Serializable]
public class SpawnGroupPrefab
{
    public GameObject prefab;
    public float chance = 1;
}
