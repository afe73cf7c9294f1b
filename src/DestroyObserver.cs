/*
 * Invokes destroyEvent with its GameObject when this component is destroyed.
 */
using UnityEngine;

public class DestroyObserver : MonoBehaviour {
	
	public System.Action<GameObject> destroyEvent;
	
	void OnDestroy()
	{
		if(destroyEvent != null)
			destroyEvent(gameObject);
	}
}
