using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes a text label for a slider's value. The label can be a named level, the raw whole number,
/// or a scaled, formatted number, with optional labels for the min and max positions.
/// </summary>
public class SliderOptionController : MonoBehaviour {
	public Text optionText;
	public Slider optionSlider;
	public string maxText = string.Empty;
	public string minText = string.Empty;
	public float outputAdder = 0;
	public float outputScalar = 1;
	public int decimalPlaces = 2;
	
	public bool useSpecialText = false;
	public string[] textValues = {"Off","Low","Medium","High","Very High","Ultra"};
	
	public void updateText()
	{
		if(useSpecialText)
		{
			if(optionText == null)
				return;
			
			// The slider value is truncated and used as an index, so values must stay between 0
			// and textValues.Length − 1. For example, 3 shows "High".
			optionText.text = textValues[(int)optionSlider.value];
		}else{
			if(optionSlider.wholeNumbers)
				optionText.text = optionSlider.value.ToString();
			else{
				string dp = "F"+decimalPlaces.ToString();
				// Example: value 0.5 with outputAdder 0, outputScalar 100 and 2 decimal places
				// shows "50.00".
				optionText.text = ((optionSlider.value + outputAdder)*outputScalar).ToString(dp);
			}
			
			//the option text becomes special under certain conditions
			if(optionSlider.value == optionSlider.maxValue && maxText != string.Empty)
				optionText.text = maxText;
			// Runs after the max check, so minText wins when minValue equals maxValue.
			if(optionSlider.value == optionSlider.minValue && minText != string.Empty)
				optionText.text = minText;
		}
	}
	
	void Start () {
		updateText();
	}
}
