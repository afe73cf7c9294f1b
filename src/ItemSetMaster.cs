/*
 * Tracks how many pieces of each item set are active and switches set bonuses on and off. A single
 * scene instance, set in Awake, backs the static calls. Each ItemSetEffectReference for a set
 * keeps its own count. Reaching requiredSetCount transfers the effects under effectsTransform to
 * the player and keeps the returned references, and dropping below it removes those references
 * again.
 */
#pragma warning disable 0649

using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ItemSetMaster : MonoBehaviour {
	public ItemSetEffectReference[] setEffects;
	
	public static ItemSetMaster instance;
	
	public ItemSetMaster(){}
	
	public static void IncreaseSetCount(ItemSetEnum setID)
	{
		// instance must already have been set by Awake before this is called.
		instance.IncreaseSetCountI(setID);
	}
	
	public static string GetSetDescription(ItemSetEnum setID)
	{
		if(instance == null)
		{
			return string.Empty;
		}
		
		string description = "\n";
		var effects = instance.setEffects.Where(n => n.itemSetID == setID);
		foreach(ItemSetEffectReference isef in effects)
		{
			// A reference at count 1 of 3 reads "Set bonus (1/3) ".
			string baseString = "Set bonus (" + isef.count + "/" + isef.requiredSetCount + ") ";
			
			description += " " + baseString + isef.effectDescription + " ";
		}
		
		return description;
	}
	
	public static void DecreaseSetCount(ItemSetEnum setID)
	{
		instance.DecreaseSetCountI(setID);
	}
	
	public void IncreaseSetCountI(ItemSetEnum setID)
	{
		ModifySetCount(setID, 1);
	}
	
	public void DecreaseSetCountI(ItemSetEnum setID)
	{
		ModifySetCount(setID, -1);
	}
	
	
	void Awake(){
		instance = this;
	}
	
	void ModifySetCount(ItemSetEnum setID, int amount)
	{
		if(setEffects != null && amount != 0)
		{
			var effects = setEffects.Where(n => n.itemSetID == setID).ToArray();
			foreach(ItemSetEffectReference isef in effects)
			{
				// deactivate set if current count is full
				if(isef.requiredSetCount == isef.count && amount < 0)
				{
					foreach(Effect e in isef.transferredEffectReferences)
					{
						e.Remove();
					}
					
					isef.transferredEffectReferences.Clear();
					
					if(isef.removeMessage != string.Empty)
					{
						GUIMaster.ShowInfoText(isef.removeMessage);
					}
				}
				// activate set 
				else if(amount > 0 && isef.count + amount == isef.requiredSetCount)
				{
					var effectReferences = isef.effectsTransform.GetComponentsInChildren<Effect>();
					foreach(Effect e in effectReferences)
					{
						var transferReference = e.Transfer(Player.instance.transform);
						if(transferReference != null)
						{
							isef.transferredEffectReferences.Add(transferReference);
						}
					}
					
					if(isef.applyMessage != string.Empty)
					{
						GUIMaster.ShowInfoText(isef.applyMessage);
					}
				}
				
				isef.count += amount;
			}
		}
	}
}

[System.Serializable]
public class ItemSetEffectReference
{
	public ItemSetEnum itemSetID;
	public int requiredSetCount;
	public string effectDescription;
	public string applyMessage = string.Empty;
	public string removeMessage = string.Empty;
	public Transform effectsTransform;
	public List<Effect> transferredEffectReferences;
	
	[HideInInspector]
	public int count;
}
