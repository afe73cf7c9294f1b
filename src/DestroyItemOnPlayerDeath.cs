/*
 * Removes and destroys its Item when a PlayerDeath trigger fires, and gives a description line
 * saying so to anything reading IDescription.
 */
using UnityEngine;

[RequireComponent(typeof(Item))]
public class DestroyItemOnPlayerDeath : MonoBehaviour, IDescription{
    void Start () {
		TriggerMaster.instance.Register("PlayerDeath", OnPlayerDeath);
	}
	
	private void OnPlayerDeath(object o){
		Item item = GetComponent<Item>();
		item.RemoveFromItemContainer();
		Destroy(item.gameObject);
	}

	private void OnDestroy(){
		// The TriggerMaster may already be gone when this object is destroyed, so unregistering is
		// skipped in that case.
		if(TriggerMaster.instance){
			TriggerMaster.instance.UnRegister("PlayerDeath", OnPlayerDeath);
		}
	}

	public string description{
		get{
			return "\nThis item does not persist through death";
		}
	}

	Transform IDescription.transform{
		get{ 
			return transform;
		}
	}
}
