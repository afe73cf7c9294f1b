/*
 * Singleton panel for one quest. SetQuest fills its text and enables the complete button only when
 * the quest's conditions hold. Show activates the panel and fires the open animation trigger.
 * Completing the quest, Escape, or the toggle-interface input hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestGUI : MonoBehaviour
{
	public GameObject guiGameObject;
	public Text textUI;
    public Text questNameUI;
    public Button completeButton;
	public Animator uiAnimator;
	public AnimationEventCatcher animationEventCatcher;
    public static QuestGUI instance;

    private Quest _quest;
	private int _animTrigger;

    public void SetQuest(Quest quest)
    {
        _quest = quest;
        // A null or unavailable quest shows placeholder text and disables completing, but is still
        // stored.
        if (quest == null || !quest.isQuestAvailable)
        {
            textUI.text = "No quests available";
            questNameUI.text = "Quest";
            completeButton.interactable = false;
            return;
        }

        textUI.text = _quest.questText.text;
        questNameUI.text = _quest.questName;
        // Conditions are checked only here, so the button reflects the moment SetQuest ran.
        if (quest.CheckConditions())
        {
            completeButton.interactable = true;
        }
        else
        {
            completeButton.interactable = false;
        }
	}

    public void Show()
    {
        guiGameObject.SetActive(true);
        if (uiAnimator)
        {
            uiAnimator.SetTrigger(_animTrigger);
        }
    }

    public void Hide()
    {
        guiGameObject.SetActive(false);
    }

	public void OnCompleteButtonPressed()
	{
		_quest.CompleteQuest();
		Hide();
	}

    public void Awake()
    {
        instance = this;
        // The trigger hash is computed once here and reused by every Show.
        _animTrigger = Animator.StringToHash("open");
    }

    public void Start()
    {
        InputMaster.Register(InputActionType.Escape, Hide);
        InputMaster.Register(InputActionType.ToggleInterface, Hide);
    }
}
