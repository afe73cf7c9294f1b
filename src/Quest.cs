/*
 * Runs every IAction on this object when the quest's conditions hold, then records the completion
 * in save data according to its repeatability. Availability is part of the condition check, so a
 * recorded completion blocks the quest by ID or by position. The component can remove itself after
 * completion.
 */
using UnityEngine;

/// <summary>
/// Handles the execution of actions should all is met.
/// </summary>
public class Quest : Conditional, IDescription
{
    public bool deleteOnCompletion = true;

    public enum QuestRepeatability
    {
        NotRepeatable,
        RepeatableElsewhere,
        Repeatable
    }

    public int id;
    public QuestRepeatability repeatability = QuestRepeatability.RepeatableElsewhere;

    public string questName;
    public TextAsset questText;

    /// <summary>
    /// Returns false with no side effects when conditions fail; otherwise it runs the actions with
    /// a null argument, saves the completion, plays the sound and returns true.
    /// </summary>
    public bool CompleteQuest()
    {
        if (CheckConditions())
        {
            IAction[] actions = gameObject.GetInterfaces<IAction>();

            foreach (IAction action in actions)
            {
                action.DoAction(null);
            }

            SaveQuestComplete();

            SoundMaster.PlayAtLoc(SoundMaster.instance.questCompleteSound, Vector3.zero);

            if (deleteOnCompletion)
            {
                // Only this component is destroyed, not its object, and Unity defers the
                // destruction to the end of the frame.
                Destroy(this);
            }
            return true;
        }
        return false;
    }

    protected override bool CheckInternalConditions(object o)
    {
        return isQuestAvailable;
    }

    void SaveQuestComplete()
    {
        if (repeatability == QuestRepeatability.NotRepeatable)
        {
            SaveFlags.instance.SaveIntToList("QuestComplete", id);
        }
        else if (repeatability == QuestRepeatability.RepeatableElsewhere)
        {
            // RepeatableElsewhere records the position, so the same quest at another position
            // stays available; Repeatable records nothing.
            StaticPositionalSaveMaster.instance.AddPosition("QuestComplete", transform.GetVirtualPosition());
        }
    }

    public bool isQuestAvailable
    {
        get
        {
            if (repeatability == QuestRepeatability.Repeatable)
            {
                return true;
            }
            else if (repeatability == QuestRepeatability.RepeatableElsewhere)
            {
                if (StaticPositionalSaveMaster.instance.HasPosition("QuestComplete", transform.GetVirtualPosition()))
                {
                    return false;
                }
            }
            else
            {
                // This branch covers NotRepeatable, which is checked by quest id across the whole
                // save.
                if (SaveFlags.instance.ListContainsInt("QuestComplete", id))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public string description
    {
        get
        {
            if (questText != null)
            {
                return questText.text;
            }
            return "I'm sorry, I can't think of any tasks that I need help with at the moment";
        }
    }

    Transform IDescription.transform
    {
        get
        {
            return this.transform;
        }
    }
}
