/*
 * Creates a SpawnGroup from a prefab under this node and fills it with spawn points from the
 * inherited location logic. OnRun lets each SpawnGroupAddonModifier on the object adjust the spawn
 * counts, instantiates the prefab, then generates locations. OnFinalize turns the points into
 * child transforms, rolls the respawn settings and either restores saved state or performs the
 * first spawn. Save and delete calls pass through to the SpawnGroup, while OnLoad only records the
 * prefix for OnFinalize.
 */
using UnityEngine;

public class SpawnGroupAddon : LocationChooserAddon, ISavable
{
	public int minSpawnCount;
	public int maxSpawnCount;
	public bool respawnEnabled;
	public GameObject spawnGroupPrefab;

	public float minRespawnHours = 24f;
	public float maxRespawnHours = 72f;
	public float respawnVariance = 6f;

	/// <summary>
	/// If you have multiple of the same named spawngroups on the island, set each one with a unique id
	/// </summary>
	[Tooltip("If you have multiple of the same named spawngroups on the island, set each one with a unique id")]
	public int saveSpawnCountID;

	private SpawnGroup _spawnGroup;

	private string _loadPrefix = string.Empty;

	protected override void OnRun()
	{
		if (!spawnGroupPrefab)
		{
			Debug.LogError("SpawnGroupAddon needs a SpawnGroup prefab.");
			return;
		}
			
		var sgam = GetComponents<SpawnGroupAddonModifier>();
		// Modifiers run before the counts are drawn in OnFinalize, so their changes to
		// minSpawnCount and maxSpawnCount take effect.
		foreach (var mod in sgam)
		{
			mod.ModifySpawnGroup(this);
		}

		var sg = (GameObject)Instantiate(spawnGroupPrefab, transform.position, Quaternion.identity);
		sg.transform.parent = transform;
		sg.transform.localPosition = Vector3.zero;
		_spawnGroup = sg.GetComponent<SpawnGroup>();
		if (!_spawnGroup)
		{
			Debug.LogError("SpawnGroupAddon needs a prefab with a SpawnGroup component");
			return;
		}

		GenerateLocations();
	}
	protected override void OnFinalize()
	{
		foreach(var lr in _spawnPointLocRots)
		{
			// A zero location is treated as no point and skipped.
			if (lr.location != Vector3.zero)
			{
				var spawnLoc = new GameObject("spawnPoint");
				var spawnTrans = spawnLoc.transform;

				spawnTrans.eulerAngles = lr.rotation;
				spawnTrans.parent = _spawnGroup.transform;
				spawnTrans.localPosition = lr.location;
				_spawnGroup.AddSpawnPosition(spawnTrans);
			}
			
		}

		_spawnGroup.respawnHours = rand.NextRange(minRespawnHours, maxRespawnHours);
		_spawnGroup.respawnVariance = respawnVariance;
		_spawnGroup.maxCount = rand.NextRange(minSpawnCount, maxSpawnCount);
		_spawnGroup.saveSpawnCountID = saveSpawnCountID;
		_spawnGroup.respawnEnabled = respawnEnabled;
		// OnLoad must arrive before OnFinalize for saved state to be restored; an empty prefix
		// means a fresh first spawn.
		if (_loadPrefix != string.Empty)
		{
			_spawnGroup.OnLoad(_loadPrefix);
		}
		else
		{
			_spawnGroup.InitialSpawn();
		}
	}
	protected override void OnUnRun()
	{
		if (_spawnGroup)
		{
			Destroy(_spawnGroup.gameObject);
		}
		UnRunComplete();
	}
	public void OnSave(string prefix)
	{
		if (_spawnGroup)
			_spawnGroup.OnSave(prefix);
	}
	public void OnLoad(string prefix)
	{
		_loadPrefix = prefix;
	}
	public void OnDeleteSave(string prefix)
	{
		if (_spawnGroup)
			_spawnGroup.OnDeleteSave(prefix);
	}
}
