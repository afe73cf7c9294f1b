using UnityEngine;

/// <summary>
/// Gets quest for treasure hunter guy.
/// </summary>
public class TreasureHunterQuestMaster : QuestGetter
{
    public static TreasureHunterQuestMaster instance;

    void Awake()
    {
        // The last instance to wake wins the static reference.
        instance = this;
    }
}
