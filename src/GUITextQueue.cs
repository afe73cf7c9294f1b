/*
 * Stacks lines of text as child objects carrying GUITextQueueItem. Each new item gets a copy of
 * the chosen style, the queue's duration and a reference back to this queue, and then every listed
 * item is repositioned.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUITextQueue : MonoBehaviour
{
	public GUIObject styleObject;
	public GUIStyle defaultStyle;
	public float spacing = 32;
	public float duration = 1;
	public List<GUITextQueueItem> textQueue = new List<GUITextQueueItem>();

	public void AddText(string text, GUIStyle style)
	{
		GameObject newText = new GameObject();
		newText.transform.parent = transform;
		GUITextQueueItem item = newText.AddComponent<GUITextQueueItem>();
		item.duration = duration;
		CopyStyle(item, style);
		item.textQueue = this;

		item.text.text = text;
		textQueue.Add(item);
		PositionItems();
	}

	public void AddText(string text)
	{
		AddText(text, defaultStyle);
	}

	private void PositionItems()
	{
		// Items are laid out in list order from -(n-1)*spacing up to 0. For example, three items
		// at spacing 32 sit at -64, -32 and 0, so the newest item is at 0.
		float height = -((textQueue.Count - 1) * spacing);

		foreach (var item in textQueue)
		{
			item.pos = new Vector2(0, height);
			height += spacing;
		}
	}

	private void CopyStyle(GUITextQueueItem item, GUIStyle fromStyle)
	{
		item.text.textStyle = new GUIStyle();
		item.text.textStyle.font = fromStyle.font;
		item.text.textStyle.normal.textColor = fromStyle.normal.textColor;
		item.text.textStyle.fontSize = fromStyle.fontSize;
		item.text.textStyle.alignment = fromStyle.alignment;
	}
}
