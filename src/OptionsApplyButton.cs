/*
 * On button press, sends OnOptionsApply to the parent and all its descendants, then saves the
 * global options so the applied values are stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsApplyButton : MonoBehaviour
{
	public void OnApply()
	{
		transform.parent.BroadcastMessage("OnOptionsApply");
		GameOptionsMaster.instance.saveGlobalOptions();
	}

    private void Start()
	{
        gameObject.GetComponent<GUIButton>().buttonPressedEvent += OnApply;
    }
}
