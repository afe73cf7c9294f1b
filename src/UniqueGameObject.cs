using UnityEngine;

public class UniqueGameObject : MonoBehaviour 
{
	public string uniqueKey;

    //delegating to the unique flags to integrate with the save
    public bool CanSpawn()
    {
        bool result = !SaveFlags.instance.HasFlag(uniqueKey);
        return result;
    }

    public void ConsumeKey()
    {
        // Once added, CanSpawn is false for every holder of this key.
        SaveFlags.instance.AddFlag(uniqueKey);
    }

}
