using UnityEngine;
using System.Collections;
using System;

public class OceanMaster : MonoBehaviour
{
	public float planeXWidth = 600;
	public float planeYWidth = 600;

	public float bumpMoveScalr = 600f;

	public OceanWave[] waves;

	public Color RimColor;
	[Range(0f, 1f)]
	public float rimColorScalar = 1f;
	public bool scaleRimWithAmbient = false;

	public static OceanMaster instance;

	/// <summary>
	/// Returns the height at a location
	/// </summary>
	/// <param name="globalLoc"></param>
	/// <returns></returns>
	public static float HeightAtGlobalLoc(Vector3 globalLoc)
	{
		float yPos = 0f;

		// calculate all the waves heights at a given position IN world space, this doesnt use the shader which only works in object-space - much less work to do the math here - and works better this way.
		for (int i = 0; i < instance.waves.Length; i++)
		{
			// The point is taken into ocean-local space, so the plane's scale and rotation affect
			// the result.
			Vector3 localLoc = instance.transform.InverseTransformPoint(globalLoc);

			yPos += instance.waves[i].GetHeight(localLoc, VirtualPosition.WorldToVirtual(instance.transform.position));
		}

		return instance.transform.position.y + yPos;
	}

	/// <summary>
	/// This will only return a normal vector that is up or maybe slightly angled - never edge on as it requires two points in the
	/// x and z very very close together - which if it compares edge on it will break and return something wrong.
	/// </summary>
	public static Vector3 NormalAtGlobalLoc(Vector3 globalLoc, float heightAtPoint)
	{
		float offsetAmt = .1f;

		// essentually does the x and z directions at the same time but only at one offset - thus .1m apart - can't do too much either else it gets more 3d
		globalLoc.x += offsetAmt;

		float xHeight = HeightAtGlobalLoc(globalLoc);

		// Tangent along x; with the tangent along z, Cross(nZ, nX) points upward for a flat sea,
		// e.g. (0,1,0).
		Vector3 nX = new Vector3(offsetAmt, xHeight - heightAtPoint, 0f);

		globalLoc.x -= offsetAmt;
		globalLoc.z += offsetAmt;

		float zHeight = HeightAtGlobalLoc(globalLoc);

		Vector3 nZ = new Vector3(0f, zHeight - heightAtPoint, offsetAmt);

		// globalLoc is a copy, so restoring it only keeps the value readable; callers are
		// unaffected.
		globalLoc.z -= offsetAmt;

		return Vector3.Cross(nZ, nX).normalized;
	}

	/// <summary>
	/// Knows if the given index is underwater (only checks wave y pos, not terrain exceptions).
	/// <br />This is accurate only if used as an average of multiple location ex. front, back, high, low and so on. 
	/// <br /> Then sort out values - this only gets very small area of the location rather than all surrounding.
	/// </summary>
	public static bool IsLocUnderwater(Vector3 globalLoc)
	{
		float waterHeight = HeightAtGlobalLoc(globalLoc);

		if (globalLoc.y <= waterHeight)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Scales the waves by a value.
	/// </summary>
	/// <param name="scale"></param>
	public static void ScaleWaves(float scale, float time)
	{
		instance.StartCoroutine(instance.ScaleWavesCoroutine(scale, time));
	}

	#region Private

	float _scale = 1f;

	// autocount is unreliable -can change
	float[] originalScales;

	Vector2 mainTextureOffsetFix = Vector2.zero;
	Vector2 bumpTextureOffsetFix = Vector2.zero;

	#region Shader property caching

	#region ID's
	int _syncedTimeID;
	int _worldPositionID;
	int _rimColorID;
	#endregion

	#region Array ids - cause waves are iterable
	/// <summary>
	/// Sized for three waves; more than three entries in waves would index past these arrays.
	/// </summary>
	int[] _speedID = new int[3];
	int[] _frequencyID = new int[3];
	int[] _scaleID = new int[3];
	int[] _directionID = new int[3];
	#endregion

	#endregion

	int _scaleCallID = 0;
	IEnumerator ScaleWavesCoroutine(float scale, float time)
	{
		_scaleCallID++;
		int callID = _scaleCallID;

		// Zero time would divide by zero below; 0.1 makes it a near-instant change.
		if (time == 0f)
		{
			time = 0.1f;
		}

		float initialScale = _scale;

		// The ID check ends an older coroutine once a newer scale request has started.
		for (float t = 0f; t < 1f && callID == _scaleCallID; )
		{
			t += Time.deltaTime / time;

			_scale = Mathf.Lerp(initialScale, scale, t);

			yield return null;
		}
	}

	void UpdateWorldPosition()
	{
		Vector3 pos = VirtualPosition.WorldToVirtual(transform);

		GetComponent<Renderer>().material.SetVector(_worldPositionID, new Vector4(pos.x, pos.y, pos.z, 0f));

		//since transform scales, worldpos will be a scaled transformation - offset here is split up on onset rather than uv.

		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(-transform.position.x / planeXWidth, -transform.position.z / planeYWidth) + mainTextureOffsetFix;
		GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", new Vector2(-transform.position.x * bumpMoveScalr, -transform.position.z * bumpMoveScalr) + bumpTextureOffsetFix);

		GetComponent<Renderer>().material.SetFloat(_syncedTimeID, Time.time);
	}

	void UpdateWaves()
	{
		for (int i = 0; i < waves.Length; i++)
		{
			GetComponent<Renderer>().material.SetFloat(_speedID[i], waves[i].speed);
			GetComponent<Renderer>().material.SetFloat(_frequencyID[i], waves[i].frequency);
			GetComponent<Renderer>().material.SetFloat(_scaleID[i], waves[i].scale * _scale);
			GetComponent<Renderer>().material.SetVector(_directionID[i], waves[i].direction);
		}
	}

	void UpdateRimColor()
	{
		if (scaleRimWithAmbient)
		{
			// Overrides the inspector value every physics step while this is set.
			rimColorScalar = RenderSettings.ambientLight.grayscale;
		}

		Color newC = RimColor * rimColorScalar;

		GetComponent<Renderer>().material.SetColor(_rimColorID, newC);
	}

	void InitializeShaderPropertyIDs()
	{
		#region Array ids - a list for iterable properties
		_speedID[0] = Shader.PropertyToID("_Speed");
		_speedID[1] = Shader.PropertyToID("_Speed2");
		_speedID[2] = Shader.PropertyToID("_Speed3");
		_frequencyID[0] = Shader.PropertyToID("_Frequency");
		_frequencyID[1] = Shader.PropertyToID("_Frequency2");
		_frequencyID[2] = Shader.PropertyToID("_Frequency3");
		_scaleID[0] = Shader.PropertyToID("_Scale");
		_scaleID[1] = Shader.PropertyToID("_Scale2");
		_scaleID[2] = Shader.PropertyToID("_Scale3");
		_directionID[0] = Shader.PropertyToID("_Direction");
		_directionID[1] = Shader.PropertyToID("_Direction2");
		_directionID[2] = Shader.PropertyToID("_Direction3");
		#endregion

		_syncedTimeID = Shader.PropertyToID("_SyncedTime");
		_worldPositionID = Shader.PropertyToID("_WorldPosition");
		_rimColorID = Shader.PropertyToID("_RimColor");
	}

	Vector3 _posBeforeReposition;
	void BeforeReposition()
	{
		_posBeforeReposition = transform.position;
	}

	void AfterReposition()
	{
		// Folds the offset at the old position into the fix so the texture does not jump after
		// repositioning; keeping only the fractional part avoids precision loss from large values.
		Vector2 newFix = new Vector2(-_posBeforeReposition.x / planeXWidth, -_posBeforeReposition.z / planeYWidth) + mainTextureOffsetFix;

		mainTextureOffsetFix = new Vector2(newFix.x % 1f, newFix.y % 1f);

		Vector2 newBumpFix = new Vector2(-_posBeforeReposition.x * bumpMoveScalr, -_posBeforeReposition.z * bumpMoveScalr) + bumpTextureOffsetFix;

		bumpTextureOffsetFix = new Vector2(newBumpFix.x % 1f, newBumpFix.y % 1f);
	}

	#endregion

	public static float seaLevel
	{
		get
		{
			return instance.transform.position.y;
		}
	}

	public static float scale
	{
		get
		{
			return instance._scale;
		}
	}

	#region Monobehaviour Loop

	void Start()
	{
		// scale must be copied - otherwise changing scale changes the original file - as its a reference to the array.
		originalScales = new float[waves.Length];

		for (int i = 0; i < originalScales.Length; i++)
		{
			originalScales[i] = waves[i].scale;
		}

		InitializeShaderPropertyIDs();

		UpdateWaves();

		// Subscriptions are never removed; VirtualPosition keeps this alive for the scene.
		VirtualPosition.instance.beforeRepositionEvent += BeforeReposition;
		VirtualPosition.instance.postRepositionEvent += AfterReposition;
	}

	void Awake()
	{
		instance = this;
	}

	void FixedUpdate()
	{
		UpdateWorldPosition();

		UpdateWaves();

		UpdateRimColor();
	}

	#endregion
}

[System.Serializable]
public class OceanWave
{
	public float speed;
	public float frequency;
	public float scale;
	public Vector3 direction;

	public float GetHeight(Vector3 localPos, Vector3 oceanWorldPos)
	{
		// its a matter of math - not shader math but word math, of the actual position at its symetrical location
		// in the world offset space of the object it is attached to - makes it accurate!

		// this is the normalized direction of the wave
		Vector3 dirNormalized = direction.normalized;

		// essentually its transforming the local space to the wave parameters - to extract the actual full meters of
		// movement in the x and z directions.

		// oceanWorldpos is where the ocean is - accurate - depends on reposition time too :)
		float oceanxMovement = oceanWorldPos.x * dirNormalized.x + oceanWorldPos.z * dirNormalized.z;
		float localxMovement = localPos.x * dirNormalized.x + localPos.z * dirNormalized.z;

		// Phase combines ocean world position along the wave direction, time and local offset, so
		// heights stay continuous as the ocean is repositioned.
		return Mathf.Sin((oceanxMovement + (Time.time * speed) + localxMovement) * frequency) * scale * OceanMaster.scale;
	}
}
