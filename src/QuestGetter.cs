/*
 * Picks a quest prefab through the PrefabSelectorTree on the same object, passing the quest giver
 * as the selection parameter. It instantiates the prefab as a child of the giver at zero local
 * offset and rotation and returns its Quest component.
 */
using UnityEngine;

/// <summary>
/// Caches gameobjects one of all the quests, so they can be randomly selected.
/// </summary>
[RequireComponent(typeof(PrefabSelectorTree))]
public class QuestGetter : MonoBehaviour
{
    private PrefabSelectorTree _tree;

    public Quest GetQuest(GameObject questGiverGameObject)
    {
        GameObject questPrefab = tree.SelectPrefab(questGiverGameObject);

        if (questPrefab)
        {
            GameObject instance = Instantiate(questPrefab);
            instance.transform.parent = questGiverGameObject.transform;
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localRotation = Quaternion.identity;
            Quest quest = instance.GetComponent<Quest>();
            return quest;
        }
        // Returns null when the tree selects nothing; a selected prefab without a Quest component
        // also gives null.
        return null;
    }


    PrefabSelectorTree tree
    {
        get
        {
            if (!_tree)
            {
                _tree = GetComponent<PrefabSelectorTree>();
            }
            return _tree;
        }
    }
}
