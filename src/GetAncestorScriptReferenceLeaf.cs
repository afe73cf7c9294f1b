/*
 * Behavior-tree leaf that resolves a component type from scriptName at run time. It finds the
 * nearest instance on this transform or an ancestor and stores it in shared data under dataKey.
 */
using UnityEngine;
using BTree;
using System.Reflection;

public class GetAncestorScriptReferenceLeaf : Behavior {
	public string scriptName;
	public string dataKey;


	#region Behavior implementation
	
	protected override BTStatus BehaviorUpdate ()
	{
		// Empty fields are only logged; the lookup still runs and then fails.
		if (scriptName.Length == 0 || dataKey.Length == 0) {
			Debug.LogError ("Both scriptName and dataKey need to be populated in GetAncestorScriptReferenceLeaf " + name, this);
		}

		System.Type type = System.Type.GetType(scriptName);
		if (type != null) {
			// Reflection closes the generic helper over the runtime type, since a type argument
			// cannot come from a variable.
			MethodInfo info = typeof(GetAncestorScriptReferenceLeaf).GetMethod("GetComponentInAncestors");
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

	public T GetComponentInAncestors<T>() where T : Component {
		// Unity's bool conversion ends the loop after the root, whose parent is null.
		for (Transform tr = transform ; tr ; tr = tr.parent) {
			T t = tr.GetComponent<T>();
			if (t != null) return t;
		}
		return null;
	}

	
	#endregion
	

}
