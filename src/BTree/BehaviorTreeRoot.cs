/*
 * Ticks the tree's top behavior once per frame from a coroutine while running, sharing one
 * SaveData across every tick of that coroutine. Run finds the child if it was not assigned and
 * passes aiTransform down through InitialStart only the first time. Calling Run again while
 * running starts nothing new.
 */
using System.Collections;
using UnityEngine;

namespace BTree {
public class BehaviorTreeRoot : MonoBehaviour {
	private bool _running = false;
	[Tooltip("The first behavior in the tree. Auto-populated from children.")]
	public Behavior child;
	private bool _treeInitialized = false;
	private Coroutine _tickRoutine;

	public bool isRunning
	{
		get
		{
			return _running;
		}
	}

	public bool runOnStart;

	public bool runOnce = false;

	public Transform aiTransform;

	public void Run()
	{
		if (!child)
		{
			child = GetComponentInChildren<Behavior>();
			if (!child)
			{
				Debug.LogError("Behavior tree failed because no child behavior found.", this);
			}
		}
		if (!_treeInitialized)
		{
			_treeInitialized = true;
			child.InitialStart(aiTransform);
		}
		if (!_running)
		{
			_running = true;
			_tickRoutine = StartCoroutine(TickTree());
		}
	}

	public void Stop()
	{
		_running = false;
		if (_tickRoutine != null)
		{
			StopCoroutine(_tickRoutine);
			_tickRoutine = null;
		}
	}

	void Start()
	{
		if (runOnStart)
		{
			Run();
		}
	}

	IEnumerator TickTree()
	{
		SaveData data = new SaveData();
		while (_running)
		{
			BTStatus status = child.Tick(data);
			// With runOnce, the first finished result ends the loop; Stop ends only the coroutine
			// and does not terminate the child.
			if (runOnce && status != BTStatus.Running)
			{
				Stop();
			}
			yield return null;
		}
	}
}
}
