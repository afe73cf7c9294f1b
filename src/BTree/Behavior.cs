/*
 * Base for behavior tree nodes driven by Tick. A node whose status is Invalid runs OnIntialize
 * before its update. Once an update returns anything but Running, OnTerminate runs and status goes
 * back to Invalid, so the next Tick starts a fresh run. Terminate ends a running node from outside
 * in the same way.
 */
using UnityEngine;

namespace BTree {
public class Behavior : MonoBehaviour {
	public bool debugMode = false;
	public bool nodeEnabled = true;

	[HideInInspector]
	public BTStatus status;
	[HideInInspector]
	public Transform aiTransform;

	protected SaveData _data;

	public BTStatus Tick (SaveData data)
	{
		// Disabled nodes fail without touching their status.
		if (!nodeEnabled)
		{
			return BTStatus.Failure;
		}

		_data = data;

		if (status == BTStatus.Invalid)
		{
			OnIntialize();
			status = BTStatus.Running;
		}

		status = BehaviorUpdate();

		if (debugMode)
		{
			Debug.Log(name + status.ToString(), this);
		}

		if (status != BTStatus.Running)
		{
			OnTerminate ();
			BTStatus oldStatus = status;
			status = BTStatus.Invalid;
			return oldStatus;
		}

		return status;
	}

	public virtual void Terminate()
	{
		if (status == BTStatus.Running)
		{
			OnTerminate ();
			status = BTStatus.Invalid;
		}
	}

	public void Enable()
	{
		nodeEnabled = true;
	}

	public void Disable()
	{
		nodeEnabled = false;
	}

	public virtual void InitialStart (Transform rootTransform)
	{
		aiTransform = rootTransform;
		OnStart ();
	}

	void Awake()
	{
		OnAwake ();
	}
	
	protected virtual BTStatus BehaviorUpdate()
	{
		return status;
	}
	
	protected virtual void OnIntialize()
	{
	}

	protected virtual void OnTerminate()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void Start()
	{
	}

}
}
