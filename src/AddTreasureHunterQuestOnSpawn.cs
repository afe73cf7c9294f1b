/*
 * On start, attaches a treasure hunter quest to this object, then removes itself.
 */
using UnityEngine;

public class AddTreasureHunterQuestOnSpawn : MonoBehaviour
{
    void Start()
    {
        TreasureHunterQuestMaster.instance.GetQuest(gameObject);
        Destroy(this);
    }
}
