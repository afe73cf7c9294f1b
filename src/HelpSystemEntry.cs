/*
 * A help topic whose body text comes from a text asset when one is set, and otherwise from a plain
 * string.
 */
using UnityEngine;

public class HelpSystemEntry : MonoBehaviour {
	public string title;

	[SerializeField]
	private TextAsset _bodyTextAsset;

	[SerializeField]
	private string _bodyString;

	public string body{
		get{
			return (_bodyTextAsset!=null) ? _bodyTextAsset.text : _bodyString;
		}
	}
}
