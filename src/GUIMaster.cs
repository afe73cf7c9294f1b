/*
 * Acts as a single scene-wide hub, reachable through the static instance set in Awake. It runs
 * registered OnGUI callbacks grouped by depth and shows queued info texts one at a time. It also
 * forwards damage numbers to two text queues and hides or shows a fixed set of GUI elements. The
 * static methods require an instance to exist before they are called.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class GUIMaster : MonoBehaviour {
	public DialogGUI dialogWindow;
	public GUIObject infoGUI;
	public GUIDamageTextQueue outgoingDamageGUI;
	public GUIDamageTextQueue incomingDamageGUI;
	public CircleProgressBar circleProgressBar;
	public GUITexture[] guiTextures;
	public GUIObject[] guiObjects;
	public float infoTextDuration = 3;
	public float autoCloseInterfaceSqrDistance = 25f;
	
	public static GUIMaster instance;
	/// <summary>
	/// Each depth maps to a combined multicast delegate of all callbacks registered at that depth.
	/// </summary>
	Dictionary<int, Action> onGUIEvents = new Dictionary<int, Action>();
	/// <summary>
	/// The default depth 100 is listed from the start.
	/// </summary>
	List<int> keyOrder = new List<int>() { 100 };
	Queue<string> infoTextQueue = new Queue<string>();
	bool _infoTextShowing;
	int _openWindowCount;
	
	public static void RegisterGUIFunction(Action guiFunction) {
		RegisterGUIFunction(guiFunction, 100);
	}
	
	public static void UnregisterGUIFunction(Action guiFunction) {
		if (instance) {
			UnregisterGUIFunction(guiFunction, 100);
		}
	}
	
	public static void RegisterGUIFunction(Action guiFunction, int depth) {
		bool changed = false;
		if (!instance.onGUIEvents.ContainsKey(depth)) {
			changed = true;
			// Only a new depth changes the key set, so the order is rebuilt only then.
			instance.onGUIEvents[depth] = guiFunction;
		} else {
			instance.onGUIEvents[depth] += guiFunction;
		}
		if (changed) {
			instance.BuildKeyOrder();
		}
	}
	
	public static void UnregisterGUIFunction(Action guiFunction, int depth) {
		if (instance) {
			if (instance.onGUIEvents.ContainsKey(depth)) {
				// Removing the last callback leaves a null entry under the key; OnGUI skips null
				// entries.
				instance.onGUIEvents[depth] -= guiFunction;
				instance.BuildKeyOrder();
			}
		}
	}
	
	public static void OpenDialog(string text, string optionTrue, string optionFalse, Action<bool> callback) {
		DialogUI.instance.text = text;
		DialogUI.instance.Show(callback);
	}
	
	public static void ShowInfoText(string text) {
		// Null or empty texts are dropped rather than queued.
		if (text != null && text != string.Empty) {
			instance.AddInfoText(text);	
		}
	}
	
	public static void HideGUI() {
		foreach (GUITexture texture in instance.guiTextures) {
			texture.enabled = false;	
		}
		foreach (GUIObject guiObject in instance.guiObjects) {
			guiObject.Hide();	
		}
	}
	
	public static void ShowGUI() {
		foreach (GUITexture texture in instance.guiTextures) {
			texture.enabled = true;	
		}
		foreach (GUIObject guiObject in instance.guiObjects) {
			guiObject.Show();	
		}
	}
	
	public static void ShowOutgoingDamage(float amount, HitMessage hit) {
		// Zero or negative amounts produce no damage text.
		if (amount > 0) {
			instance.outgoingDamageGUI.AddText(amount, hit);
		}
	}
	
	public static void ShowIncomingDamage(float amount, HitMessage hit) {
		if (amount > 0) {
			instance.incomingDamageGUI.AddText(amount, hit);
		}
	}
	
	public void AddInfoText(string text) {
		infoTextQueue.Enqueue(text);
		// The flag keeps a single coroutine draining the queue; later texts simply join it.
		if (!_infoTextShowing) {
			StartCoroutine(ShowInfoTextCoroutine());
		}
	}
	
	void OnGUI() {
		foreach (int key in keyOrder) {
			Action guiEvent;
			// Depths run in keyOrder, highest first.
			if (onGUIEvents.TryGetValue(key, out guiEvent) && guiEvent != null) {
				guiEvent();
			}
		}
	}
	
	public int openWindowCount {
		get {
			return _openWindowCount;	
		}
		set {
			_openWindowCount = value;
		}
	}
	
	void Awake() {
		// Every static method reaches the scene object through this reference.
		instance = this;
	}
	
	void OnDestroy() {
		// Cleared so that the instance checks in UnregisterGUIFunction skip calls after
		// destruction.
		instance = null;
	}
	
	void BuildKeyOrder() {
		keyOrder = onGUIEvents.Keys.ToList();
		keyOrder.Sort();
		// The order is descending; for example, depths 50, 100 and 200 run as 200, 100, 50.
		keyOrder.Reverse();
	}
	
	static void CreateInstance() {
		GameObject g = new GameObject("GUIMaster");
		instance = g.AddComponent<GUIMaster>();
	}
	
	IEnumerator ShowInfoTextCoroutine() {
		_infoTextShowing = true;
		while (infoTextQueue.Count > 0) {
			// The next text is shown through the components' Open and Close methods, invoked by
			// name.
			infoGUI.text.text = infoTextQueue.Dequeue();
			infoGUI.SendMessage("Open");
			float startTime = Time.time;
			while (Time.time - startTime < infoTextDuration) {
				// If there is more text in the queue, put this text away faster.
				if (infoTextQueue.Count > 0) {
					// While texts are waiting, elapsed time grows six times as fast, so a 3 s text
					// closes after 0.5 s.
					startTime -= Time.deltaTime * 5f;
				}
				yield return null;
			}
			infoGUI.SendMessage("Close");
			// This pause lets the close finish before the next text opens. Texts queued meanwhile
			// are still picked up by the loop.
			yield return new WaitForSeconds(0.2f);
		}
		_infoTextShowing = false;
		yield break;
	}
}
