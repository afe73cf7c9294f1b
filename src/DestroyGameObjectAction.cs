/*
 * Destroys the target object, or this object when none is set, at once or after the delay.
 */
using UnityEngine;

public class DestroyGameObjectAction : MonoBehaviour, IAction
{
	public GameObject targetGameObject;
	public float delay;

	public void DoAction(object o)
	{
		if (!targetGameObject) targetGameObject = gameObject;
		// A delay of zero or below destroys immediately.
		if (delay > 0) Invoke("DestroyGO", delay);
		else DestroyGO();
	}

	void DestroyGO()
	{
		Destroy(targetGameObject);
	}
}
