/*
 * Describes where the attached IslandSearch finds its target, wrapping the grid position in before
 * and after text taken from assets or strings, or giving the not-found text instead.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(IslandSearch))]
public class IslandSearchResultDescription : MonoBehaviour, IDescription{
	public TextAsset beforePositionTextAsset;
	public TextAsset afterPositionTextAsset;

	public string afterPosition;
	public string beforePosition = "Found it at ";
	public string noFind = "Couldn't find";

	void Start(){
		// Only the not-found text has its NEWLINE markers turned into line breaks.
		noFind = noFind.Replace("NEWLINE", "\n");
	}

	public string description{get{
		// The search runs again on every read of description.
		IslandSearch islandSearch = GetComponent<IslandSearch>();
		GridPosition gridPosition;
		if(islandSearch.Find(out gridPosition)){
			string beforePositionText = (beforePositionTextAsset!=null) ? beforePositionTextAsset.text : beforePosition;
			string afterPositionText = (afterPositionTextAsset!=null) ? afterPositionTextAsset.text : afterPosition;
			return beforePositionText + gridPosition.ToStringCardinal() + afterPositionText;
		} else {
			return noFind;
		}
		}
	}

	Transform IDescription.transform{
		get{ 
			return transform;
		}
	}

}
