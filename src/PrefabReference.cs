/*
 * Builds a description by joining the descriptions of every IDescription on the referenced prefab,
 * or returns null when no prefab is set.
 */
using UnityEngine;

public class PrefabReference : MonoBehaviour, IDescription {

	#region IDescription implementation

	public GameObject prefab;

	public string description {
		get {
			string s = string.Empty;

			if(prefab) {
				IDescription[] infos = prefab.GetInterfaces<IDescription>();

				foreach(IDescription info in infos) {
					s += info.description;
		        }
				return s;
			}

			return null;
		}
	}

	Transform IDescription.transform {
		get {
			return transform;
		}
	}

	#endregion
}
