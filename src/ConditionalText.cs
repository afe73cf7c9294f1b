/*
 * A Conditional holding text: the text asset's contents when one is set, otherwise textString.
 */
using UnityEngine;

public class ConditionalText : Conditional
{
	public TextAsset textFile;
	public string textString;
	
	public virtual string text
	{
		get {
			return textFile != null ? textFile.text : textString;
		}
	}
}
