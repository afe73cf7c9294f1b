/*
 * Spawns a copy of a prefab at a chosen transform, sets its parent and activates it.
 */
using UnityEngine;

public class InstantiatePrefabAction:MonoBehaviour,IAction{
    public GameObject prefab;
    public Transform prefabParent;
	public bool useParentOfPrefabParent;
	public Transform position;
	public bool usePlayerLoc;
	public bool setParentToThis;
    public void DoAction(object o){
        if (prefab == null)
        {
            Debug.LogError(name + " instantiate prefab action requires reference to prefab.", this);
            return;
        }
		Transform instPos;
		// The spawn point is the position field first, then the player when usePlayerLoc is set,
		// else this object. Rotation comes from the same transform.
		if (position)
		{
			instPos = position;
		}
		else
		{
			if (usePlayerLoc)
			{
				instPos = Player.instance.transform;
			}
			else
			{
				instPos = transform;
			}
		}

		GameObject go = Instantiate(prefab, instPos.position, instPos.rotation) as GameObject;
		// With useParentOfPrefabParent, the copy goes one level above prefabParent.
		go.transform.parent = useParentOfPrefabParent ? prefabParent.parent : prefabParent;
		// This object becomes the parent only when the chosen parent is null.
		if (go.transform.parent == null && setParentToThis)
		{
			go.transform.parent = transform;
		}
		// Activating here means an inactive prefab still gives an active copy.
		go.SetActive(true);
    }
}
