/*
 * On a pointer click, forwards a submit to every listed target except null entries and this
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickRelay : MonoBehaviour, IPointerClickHandler {

	public GameObject[] targets = new GameObject[1];
	public void OnPointerClick(PointerEventData eventData)
	{
		foreach(GameObject g in targets)
		{
			if(g != null && g != gameObject)
				SaltInputModule.instance.SendSubmitToGameObject(g);
		}
	}
	
}
