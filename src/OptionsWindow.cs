/*
 * Runs a shared options window with two action buttons and a number picker. Everything goes
 * through static members and the instance set in Awake: InitButton1 and InitButton2 label a button
 * and subscribe its callback together with CloseWindow, and when the window stops drawing those
 * subscriptions are removed again. The left and right buttons step the number from 1 to maxNumber
 * with wrap-around, and each change is written to the number label.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class OptionsWindow : MonoBehaviour
{
	public static OptionsWindow instance;

	public GUIButton button1;
	public GUIButton button2;

	public GUIButton buttonLeft;
	public GUIButton buttonRight;

	public GUIObject numberText;
	public GUIObject labelText;

	/// <summary>
	/// The default of 5 is replaced by 1 in Awake.
	/// </summary>
	public int textNumber = 5;
	public int maxNumber = 12;

	public UnityEngine.Object data;

	/// <summary>
	/// Kept so the same delegate can be unsubscribed when the window is hidden.
	/// </summary>
	private static Action button1Action;
	private static Action button2Action;

	private static GUIWindow guiObject;

public OptionsWindow()
{
}

	public static void InitButton1(string text, Action callback)
	{
		instance.button1.text.text = text;
		button1Action = callback;
		// The callback is subscribed before CloseWindow, so it runs before the window closes.
		instance.button1.buttonPressedEvent += callback;
		instance.button1.buttonPressedEvent += CloseWindow;
	}

	public static void InitButton2(string text, Action callback)
	{
		instance.button2.text.text = text;
		button2Action = callback;
		instance.button2.buttonPressedEvent += callback;
		instance.button2.buttonPressedEvent += CloseWindow;
	}

	public static void InitNumberText (int num)
	{
		instance.numberText.text.text = num.ToString ();
	}

	public static void InitLabelText(string s)
	{
		instance.labelText.text.text = s;
	}

	public static void OpenWindow()
	{
		guiObject.Open();
	}

	public static void CloseWindow()
	{
		guiObject.Close();
	}

	public static void ButtonLeft()
	{
		ChangeNumberByAmount(-1);
	}

	public static void ButtonRight()
	{
		ChangeNumberByAmount(1);
	}

	public static void ChangeNumberByAmount(int amount)
	{
		int number = instance.textNumber + amount;
		if (number > instance.maxNumber)
		{
			// Wraps past the top: with maxNumber 12, stepping right from 12 gives 13, which
			// becomes 1.
			number -= instance.maxNumber;
		}
		else if (number < 1)
		{
			// Wraps past the bottom: stepping left from 1 gives 0, which becomes 12.
			number += instance.maxNumber;
		}
		// The clamp keeps larger steps in range; for example, 12 plus 15 gives 27, minus 12 is 15,
		// clamped to 12.
		instance.textNumber = Mathf.Clamp(number, 1, instance.maxNumber);
		InitNumberText(instance.textNumber);
	}


	void Awake ()
	{
		instance = this;
		// The static GUIWindow reference is set here, so the static open and close calls only work
		// after Awake.
		guiObject = this.gameObject.GetComponent<GUIWindow>();
		guiObject.drawStateChangeEvent += OnDrawStateChange;
		instance.buttonLeft.buttonPressedEvent += ButtonLeft;
		instance.buttonRight.buttonPressedEvent += ButtonRight;
		// Label and number both start at 1.
		InitNumberText(1);
		textNumber = 1;
	}

	void OnDrawStateChange (bool state)
	{
		// Unsubscribing on hide means the next InitButton calls start from clean button events.
		if (!state)
		{
			if (button1Action != null)
			{
				button1.buttonPressedEvent -= button1Action;
				button1.buttonPressedEvent -= CloseWindow;
			}
			if (button2Action != null)
			{
				button2.buttonPressedEvent -= button2Action;
				button2.buttonPressedEvent -= CloseWindow;
			}
		}
	}

	public bool isOpen { get { return guiObject.appearance.draw; } }
}
