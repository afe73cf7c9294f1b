using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// On-screen hints, each under a key so the code that added it can take it away again. The hints
/// are listed one a line in the order they were added, and the element is shown only while there
/// is at least one.
/// </summary>
public class HelpText : UIElement
{
	public Text textUI;

	public static HelpText instance;

	private List<string> _keys = new List<string>();
	private Dictionary<string, string> _texts = new Dictionary<string, string>();

	/// <summary>
	/// Adding under a key that is already shown replaces its text and keeps its place.
	/// </summary>
	public void AddHelpText(string key, string text)
	{
		if(!_texts.ContainsKey(key))
		{
			_keys.Add(key);
		}
		_texts[key] = text;
		Refresh();
	}

	/// <summary>
	/// Removing a key that is not shown does nothing.
	/// </summary>
	public void RemoveHelpText(string key)
	{
		if(_texts.Remove(key))
		{
			_keys.Remove(key);
			Refresh();
		}
	}

	protected override void Awake()
	{
		base.Awake();
		instance = this;
	}

	private void Refresh()
	{
		List<string> lines = new List<string>();
		foreach(string key in _keys)
		{
			lines.Add(_texts[key]);
		}
		textUI.text = string.Join("\n", lines.ToArray());

		SetState(_keys.Count > 0);
	}
}
