/*
 * Writes the player's current money amount into a Text component when run.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetTextToPlayerGoldAction : MonoBehaviour, IAction
{
    public Text text;

    public void DoAction(object o)
    {
        if (text == null)
        {
            // A Text on this object is cached when none is assigned; if there is still none, an
            // error is logged against this component.
            text = GetComponent<Text>();
        }
        if (text != null)
        {
            text.text = Inventory.instance.money.ToString();
        }
        else
        {
            Debug.LogError("SetTextToPlayerGoldAction requires reference to Text script", this);
        }
    }
}
