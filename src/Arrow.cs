/*
 * Drives a fired arrow from flight to rest. Shooting starts a coroutine that turns the arrow along
 * its rigidbody velocity each frame and arms its CastCollider. On a cast hit the rigidbody is
 * removed, which also ends that coroutine. A copy of the hit message goes to the trigger master
 * and to the struck object, and the arrow parents itself there. Depending on retrievableChance,
 * the arrow then either puts a fresh item into a lootable target's container and watches that
 * item, or becomes an interactable pickup whose interaction may add the item to the inventory
 * before destroying the arrow.
 */
#pragma warning disable 0649

using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CastCollider))]
public class Arrow : InteractionReceiver, IDescription
{
    public bool shootOnStart;
    public HitMessage hitMessage;
    public GameObject itemPrefab;
	public float halfLength = 0.4f;
	
	public float hitLoudness = 10.0f;

    [Range(0, 1)]
    public float retrievableChance = 0.5f;

    public string description
    {
        get
        {
            // Built as a newline, the hit description, then the percentage line; retrievableChance
            // 0.5 gives a second line starting "50%".
            string desc = "\n";
            desc += hitMessage.description;
            desc += "\n" + retrievableChance*100.0f + "% Retreive Chance";
            return desc;
        }
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }

	protected override void Start()
	{
		base.Start();

        if (shootOnStart)
        {
            OnShoot();
        }
	}

    public void OnShoot()
    {
		StartCoroutine(RotateAlongVelocityVector());
        GetComponent<CastCollider>().EnableCollider();
    }

    public override void OnInteract()
    {
        // A missing itemPrefab falls through to the damaged message, and with retrievableChance 1
        // the roll always passes; the arrow is destroyed either way.
        if (itemPrefab && Random.value <= retrievableChance)
        {
			GameObject newItem = GameObject.Instantiate(itemPrefab) as GameObject;
            var item = newItem.GetComponent<Item>();

			if (item)
			{                
                Inventory.instance.AddItem(item);
                GUIMaster.ShowInfoText(item.title + " collected");
			}
        }
        else
        {
            GUIMaster.ShowInfoText("The arrow was too damaged to salvage");
        }
        
        GameObject.Destroy(gameObject);
    }

    private Item _arrowInInventoryItem = null;
    public void OnCastCollision(RaycastHit hit)
    {
        // Removing the rigidbody freezes the arrow where it struck and lets the null check in the
        // rotation loop end that loop.
        Destroy(GetComponent<Rigidbody>());

        // The point is written to the object returned by Copy, not to the configured hitMessage
        // field.
        HitMessage message = hitMessage.Copy();
		message.point = hit.point;

        // send a message to the trigger master that the player has dealt damage
        if (TriggerMaster.instance)
        {
            TriggerMaster.instance.ActivateTrigger(StandardTrigger.PlayerDealtDamage.ToString(), message);
        }

        hit.transform.SendMessage("OnHit", message, SendMessageOptions.DontRequireReceiver);

        Effect.Transfer(transform, hit.transform);
        // Parenting to the hit transform makes the arrow follow whatever it struck.
        transform.parent = hit.transform;
		transform.position = hit.point;
        AIHearing.MakeSound(transform, hitLoudness, AISoundType.IndirectThreat);
        
		if (GetComponent<AudioSource>()) {
			GetComponent<AudioSource>().Play();
		}
        
        if (retrievableChance > 0)
        {
            // The arrow becomes container loot only when the hit object or one of its ancestors is
            // lootable; otherwise it gets a trigger sphere and a WorldInteractable so it can be
            // picked up in the world.
            LootableGameUnit lootable = hit.transform.GetComponentInAncestors<LootableGameUnit>();
            if (lootable)
            {
                if (Random.value <= retrievableChance)
                {
                    GameObject newItem = GameObject.Instantiate(itemPrefab) as GameObject;
                    Item item = newItem.GetComponent<Item>();
                    // _arrowInInventoryItem receives the item the container reports, and that
                    // item's container-change event later destroys this arrow.
                    lootable.itemContainer.AddItem(item, out _arrowInInventoryItem);
                    if (_arrowInInventoryItem)
                    {
                        _arrowInInventoryItem.changedItemContainersEvent += OnAddedItemRemovedFromContainer;
                    }
                }
            }
            else
            {
                SphereCollider sphere = gameObject.AddComponent<SphereCollider>();
                sphere.isTrigger = true;
                gameObject.AddComponent<WorldInteractable>();
            }            
        }
    }

    private void OnAddedItemRemovedFromContainer(Item item, ItemContainer container)
    {
        // Unsubscribes before destroying, so later container changes don't call back into the
        // removed arrow.
        if (_arrowInInventoryItem)
        {
            _arrowInInventoryItem.changedItemContainersEvent -= OnAddedItemRemovedFromContainer;
        }


        if (gameObject)
        {
            Destroy(gameObject);
        }
    }

	private IEnumerator RotateAlongVelocityVector()
	{
		// Processes on next frame
		yield return null;
		
		if(!GetComponent<Rigidbody>())
		{
			Debug.LogError ("Failed to rotate arrow because it doesn't have a rigid body attached");
			yield break;
		}
		
		var rigid = GetComponent<Rigidbody>();
		while(rigid != null)
		{
			// A squared speed of 0.5 is about 0.71 units per second; below that the last heading
			// is kept.
			if(rigid.velocity.sqrMagnitude > 0.5f)
			{
				var velocityVector = rigid.velocity.normalized;
				if(velocityVector != Vector3.zero)
				{
					transform.rotation = Quaternion.LookRotation(velocityVector);
				}
			}
			yield return null;
		}
	}
}
