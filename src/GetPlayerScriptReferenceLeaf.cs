/*
 * Behavior-tree leaf that resolves a component type from scriptName at run time. It fetches that
 * component from the player singleton and stores it in shared data under dataKey, or fails.
 */
using UnityEngine;
using BTree;
using System.Reflection;

public class GetPlayerScriptReferenceLeaf : Behavior {
	public string scriptName;
	public string dataKey;
	
	
	#region Behavior implementation
	
	protected override BTStatus BehaviorUpdate ()
	{
		if (scriptName.Length == 0 || dataKey.Length == 0) {
			Debug.LogError ("Both scriptName and dataKey need to be populated in GetAncestorScriptReferenceLeaf " + name, this);
		}
		
		System.Type type = System.Type.GetType(scriptName);
		if (type != null) {
			// A name resolving to a type that does not derive from Component breaks the generic
			// constraint, so MakeGenericMethod throws instead of the leaf returning Failure.
			MethodInfo info = typeof(GetPlayerScriptReferenceLeaf).GetMethod("GetComponentOnPlayer");
			MethodInfo generic = info.MakeGenericMethod(type);
			object objRef = generic.Invoke(this, null);
			if (objRef != null) {
				_data.objectData[dataKey] = objRef;
				return BTStatus.Success;
			}
		}
		
		Debug.LogError(name + " Failed to get scrypt of type " + scriptName);
		return BTStatus.Failure;
	}
	
	public T GetComponentOnPlayer<T>() where T : Component {
		// With no player instance, the null result makes the leaf fail.
		if (Player.instance) {
			return Player.instance.GetComponent<T>();
		} else {
			return null;
		}
	}
	
	
	#endregion
	
	
}
