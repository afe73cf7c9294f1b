using UnityEngine;

/// <summary>
/// Gets random merchant quest upon spawn.
/// </summary>
[RequireComponent(typeof(PrefabSelectorTree))]
public class MerchantQuestMaster : QuestGetter
{
    public static MerchantQuestMaster instance;

    void Awake()
    {
        // The last instance to wake overwrites the static reference; only one per scene is
        // expected.
        instance = this;
    }
}
