using UnityEngine;

/// <summary>
/// Adds a merchant quest on spawn. Only needed for runtime spawning, don't need if spawning on generation.
/// </summary>
public class AddMerchantQuestOnSpawn : MonoBehaviour
{
    void Start()
    {
        // Relies on MerchantQuestMaster.Awake having already run, so the static instance is set
        // before this Start.
        MerchantQuestMaster.instance.GetQuest(gameObject);
        // Only the component is removed; the object and its attached quest remain.
        Destroy(this);
    }
}
