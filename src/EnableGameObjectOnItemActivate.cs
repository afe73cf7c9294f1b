/*
 * Mirrors the Item's activation state onto another GameObject. It subscribes in Awake so that it
 * catches changes made before Start, and a missing target only logs an error.
 */
using UnityEngine;

[RequireComponent(typeof(Item))]
public class EnableGameObjectOnItemActivate : MonoBehaviour {
	public GameObject targetGameObject;
	
	void Awake () {
		Item item = GetComponent<Item>();
		item.activationStateChangedEvent += OnActivationStateChanged;
	}
	
	private void OnActivationStateChanged(bool newState, Item item){
		if(targetGameObject){
			targetGameObject.SetActive(newState);
		} else {
			Debug.LogError("EnableGameObjectOnItemActivate on " + name + " needs target game object reference.", this);
		}
	}
}
