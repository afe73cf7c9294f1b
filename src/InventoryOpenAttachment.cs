/*
 * At start, subscribes the sibling AnimateGUIObject's Open to the mouse master's unlock event, if
 * that component exists.
 */
using UnityEngine;

public class InventoryOpenAttachment : MonoBehaviour
{
	void Start()
	{
		AnimateGUIObject aniGUIObject = GetComponent<AnimateGUIObject>();
		if(aniGUIObject)
			MouseMaster.instance.unlockEvent += aniGUIObject.Open;
	}
}
