/*
 * Keeps an object in place when VirtualPosition shifts the world: before the shift it records its
 * virtual position, and afterwards it converts that back to a world position. Awake needs
 * VirtualPosition.instance to exist already, and OnDestroy unsubscribes only if it still does.
 */
using UnityEngine;

public class VirtualPositionGameObject : MonoBehaviour{
	Vector3 virtualPos;
	
	protected virtual void Start () {}

	protected virtual void Awake(){
		VirtualPosition.instance.beforeRepositionEvent += BeforeReposition;
		VirtualPosition.instance.postRepositionEvent += AfterReposition;
	}

	protected virtual void BeforeReposition () {
		virtualPos = transform.GetVirtualPosition();
	}

	protected virtual void AfterReposition () {
		transform.position = VirtualPosition.VirtualToWorld(virtualPos);
	}
	
	protected virtual void OnDestroy(){
		//Remove from virtual reality
		if (VirtualPosition.instance){
			VirtualPosition.instance.beforeRepositionEvent -= BeforeReposition;
			VirtualPosition.instance.postRepositionEvent -= AfterReposition;
		}
	}
}
