/*
 * Toggles the quest panel for the merchant currently open in the merchant window. The first press
 * shows the merchant's quest, and a press while the panel is active hides it.
 */
using UnityEngine;

public class MerchantQuestButtonAction : MonoBehaviour
{
    public MerchantWindowController merchantWindowController;
    public void OnButtonPressed()
    {
        // No merchant open means the button does nothing.
        GameObject merchant = merchantWindowController.currentMerchantGameobject;
        if (merchant)
        {
            // The first Quest found on the merchant or its children is used, and it may be null.
            Quest quest = merchant.GetComponentInChildren<Quest>();
            if (QuestGUI.instance.guiGameObject.activeInHierarchy)
            {
                QuestGUI.instance.Hide();
            }
            else
            {
                QuestGUI.instance.SetQuest(quest);
                QuestGUI.instance.Show();
            }
        }
    }
}
