/*
 * Follows the open state of the GUIWindow on this object, activating the target GameObject on open
 * and deactivating it on close. Each direction can be switched off.
 */
using UnityEngine;

[RequireComponent(typeof(GUIWindow))]
public class GameObjectActiveMirrorWindowState : MonoBehaviour
{
	public GameObject targetGameObject;
	public bool mirrorClose = true;
	public bool mirrorOpen = true;
	
	void Start()
	{
		GetComponent<GUIWindow>().openStateChangedEvent += OnWindowStateChanged;
	}
	
	void OnWindowStateChanged(bool openedState)
	{
		if(mirrorOpen && openedState)
			targetGameObject.SetActive(true);
		if(mirrorClose && !openedState)
			targetGameObject.SetActive(false);
	}
}
