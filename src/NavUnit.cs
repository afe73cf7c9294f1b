/*
 * Moves an AIMovement along paths from a NavGrid. Setting targetPosition to anything but
 * Vector3.zero makes Update request a path whenever the target changes. The route is then followed
 * point by point, each MoveTo completion calling OnReachRoutePos for the next point. The caller's
 * callback and foundPathEvent report success or failure, and a pending callback is told false when
 * another replaces it.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[RequireComponent(typeof(AIMovement))]
public class NavUnit : MonoBehaviour
{
	public NavGrid navGrid;
	public List<Vector3> route = new List<Vector3>();
	/// <summary>
	/// The route ends once the unit is within this distance of targetPosition; Start stores its
	/// square for cheaper comparisons.
	/// </summary>
	public float stopShortDistance = 1;
	public bool showDebugPathMarkers = false;
	public GameObject pathMarker;

	[SerializeField]
	private float _sqrStopShortDistance;
	private Vector3 _lastTargetPosition = Vector3.zero;
	private Vector3 _targetPosition = Vector3.zero;
	private AIMovement _movement;
	private int _routePos;
	private bool _navigationEnabled = true;
	private List<GameObject> _markerObjects = new List<GameObject>();
	private Action<bool> _setTargetCallback;
	/// <summary>
	/// Arg here is true if path was found
	/// </summary>
	public event Action<bool> foundPathEvent;
	private Transform pathMarkerFolder;

	/// <summary>
	/// Looks for a NavGrid on a parent first, then on the terrain of the island generator at this
	/// unit's position, and disables itself if neither has one.
	/// </summary>
	void Start()
	{
		if (!IslandPlacement.instance)
		{
			print("no island placement script. Disabling NavUnit");
			this.enabled = false;
			return;
		}

		var gen = IslandPlacement.instance.GetGeneratorAtVirtual(this.GetVirtualPosition());
		navGrid = GetComponentInParent<NavGrid>();

		if (!navGrid && gen && gen.terrainTransform)
		{
			navGrid = gen.terrainTransform.GetComponent<NavGrid>();
		}

		if (!navGrid)
		{
			Debug.LogError("NavUnit (" + this.name + ") needs a reference to a nav grid. Disabling script", this);
			this.enabled = false;
		}

		_movement = GetComponent<AIMovement>();
		_sqrStopShortDistance = stopShortDistance * stopShortDistance;
	}

	public void GoTo(Vector3 target)
	{
		targetPosition = target;
	}

	public void GoTo(Vector3 target, Action<bool> callback)
	{
		setTargetCallback = callback;
		this.GoTo(target);
	}

	public void GoTo(IEnumerable<Vector3> path, Action<bool> callback)
	{
		setTargetCallback = callback;
		// Clearing the target keeps Update from seeking over the supplied path.
		targetPosition = Vector3.zero;
		_lastTargetPosition = Vector3.zero;
		SetNewPath(path);
	}

	public void Stop()
	{
		targetPosition = Vector3.zero;
		_lastTargetPosition = Vector3.zero;
		_movement.StopMoving();
	}

	/// <summary>
	/// Passed to MoveTo as its completion, so each reached point advances to the next until the
	/// route ends or CloseEnoughToEnd holds; then the callback reports true.
	/// </summary>
	public void OnReachRoutePos()
	{
		routePos++;

		if (routePos < route.Count && !CloseEnoughToEnd())
		{
			_movement.MoveTo(route[routePos], OnReachRoutePos);
		}
		else
		{
			_lastTargetPosition = Vector3.zero;
			_movement.StopMoving();
			CallCallback(true);
		}
	}

	/// <summary>
	/// Only blocks path seeking; a path handed to GoTo still runs.
	/// </summary>
	public void Disable()
	{
		_navigationEnabled = false;
	}

	public void DoesPathExist(Vector3 target, Action<bool, IEnumerable<Vector3>> callback)
	{
		navGrid.SeekPath(this.GetVirtualPosition(), target, (path) =>
		{
			if (path == null)
			{
				callback(false, null);
			}
			else
			{
				callback(true, path);
			}
		});
	}

	public int routePos
	{
		get { return _routePos; }
		set
		{
			_routePos = value;
		}
	}

	public Vector3 targetPosition
	{
		get { return _targetPosition; }
		set { _targetPosition = value; }
	}

	private Action<bool> setTargetCallback
	{
		get { return _setTargetCallback; }
		set
		{
			// A pending callback replaced by a different non-null one is told false; setting null
			// drops it silently.
			if (value != null && _setTargetCallback != null && _setTargetCallback != value)
			{
				_setTargetCallback(false);
			}

			_setTargetCallback = value;
		}
	}

	private void Update()
	{
		// Vector3.zero is the no-target value, so nothing happens until a target is set and the
		// grid is built.
		if (targetPosition == Vector3.zero || !navGrid || !navGrid.isGridBuilt)
		{
			return;
		}

		//If our target position changed, seek a new path
		if (_lastTargetPosition != targetPosition)
		{
			_lastTargetPosition = targetPosition;
			SeekPath();
		}
	}

	private void SeekPath()
	{
		if (!_navigationEnabled)
		{
			return;
		}

		Vector3 startPos = this.GetVirtualPosition();
		navGrid.SeekPath(startPos, targetPosition, SetNewPath);
	}

	private void SetNewPath(IEnumerable<Vector3> path)
	{
		// A null path stops the unit and reports failure to both foundPathEvent and the callback.
		if (path == null)
		{
			if (foundPathEvent != null)
				foundPathEvent(false);

			Stop();
			CallCallback(false);
			return;
		}

		route.Clear();
		route.AddRange(path);
		routePos = 0;

		if (gameObject && transform && _movement && route != null)
		{
			// If the unit already stands within reach of the first point, usually the start cell
			// from SeekPath, that point is skipped. Example: with three points and the first in
			// reach, routePos becomes 1, then 0 after the step back, and OnReachRoutePos moves
			// toward point 1.
			if (transform.TargetWithinXZRadius(route[routePos], _movement.reach))
			{
				routePos++;
			}
		}

		if (showDebugPathMarkers)
		{
			AddDebugPathMarkers(path);
		}

		if (foundPathEvent != null)
			foundPathEvent(true);

		// OnReachRoutePos advances the index before moving, so step back one first.
		routePos--;
		OnReachRoutePos();
	}

	private float DistanceToNextRoutePos()
	{
		Vector2 routePos2d = new Vector2(route[routePos].x, route[routePos].z);
		Vector2 myPos2d = new Vector2(transform.position.x, transform.position.z);
		return Vector2.Distance(routePos2d, myPos2d);
	}

	private float SqrDistanceToNextRoutePos()
	{
		Vector2 routePos2d = new Vector2(route[routePos].x, route[routePos].z);
		Vector2 myPos2d = new Vector2(transform.position.x, transform.position.z);
		return Vector2.SqrMagnitude(routePos2d - myPos2d);
	}

	private void AddDebugPathMarkers(IEnumerable<Vector3> path)
	{
		if (!pathMarkerFolder)
		{
			GameObject folder = new GameObject("Path Markers");
			pathMarkerFolder = folder.transform;
		}

		GameObject[] removObjs = _markerObjects.ToArray();

		foreach (var marker in removObjs)
		{
			Destroy(marker);
		}

		foreach (var pos in path)
		{
			GameObject marker = Instantiate(pathMarker, pos, Quaternion.identity) as GameObject;
			marker.transform.parent = pathMarkerFolder;
			_markerObjects.Add(marker);
		}
	}

	private void CallCallback(bool success)
	{
		if (setTargetCallback != null)
		{
			// The callback is cleared before being invoked, so one it starts through GoTo is not
			// told false by the setter.
			Action<bool> temp = setTargetCallback.Clone() as Action<bool>;
			setTargetCallback = null;
			temp(success);
		}
	}

	private bool CloseEnoughToEnd()
	{
		return CloseEnoughToEnd(targetPosition);
	}

	public bool CloseEnoughToEnd(Vector3 targetPos)
	{
		// Compares squared distances to avoid a square root; stopShortDistance 1 gives a threshold
		// of 1.
		if ((targetPos.ToVector2() - this.GetVirtualPosition().ToVector2()).sqrMagnitude < _sqrStopShortDistance)
		{
			return true;
		}

		return false;
	}
}
