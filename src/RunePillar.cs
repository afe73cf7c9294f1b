using UnityEngine;
using System.Collections;

public class RunePillar : MonoBehaviour {

	public Texture runeTexture;
	public AudioClip failSound;
	public AudioClip succeedSound;
	public Color activatedColor;
	public string dialogText = string.Empty;
	//if dialogText is not empty, prompts the player with the message, and if the player answers Yes, activates the pillar
	private bool _activated;

	/// <summary>
	/// Call whenever conditions for this pillar to activate are met
	/// </summary>
	public void OnConditionsMet () {		
		// Once activated, further calls do nothing. Answering No leaves the pillar unactivated, so
		// the prompt can appear again.
		if (!_activated) {
			if (dialogText != string.Empty) {
				GUIMaster.OpenDialog(dialogText, "Yes", "No", OnDialogResponse);
			}
			else {
				// With no dialog text, the pillar activates at once.
				OnDialogResponse(true);
			}
		}
	}

	/// <summary>
	/// Call whenever conditions for this pillar to activate are no longer met
	/// </summary>
	public void OnConditionsNotMet () {
		// Plays even on an activated pillar; activation state is not changed.
		PlayFailSound();
	}

	void Start () {
		if (runeTexture) {
			// Accessing material gives this renderer its own material instance, so other pillars
			// sharing the material keep their rune.
			GetComponent<Renderer>().material.SetTexture("_RuneTex", runeTexture);
		}
	}

	/// <summary>
	/// Virtual method for behavior that occurs once the player has typed the correct equations
	/// </summary>
	public virtual void OnActivatePillar ()
	{
		return;
	}

	private void OnDialogResponse (bool answer) {
		if (answer) {
			_activated = true;
			PlaySuccessSound();
			StartCoroutine(GlowRune());
			StartCoroutine(ChangeColor());
			// Components on this GameObject may handle StartEvent; none is required.
			SendMessage("StartEvent", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void PlaySuccessSound () {
		if (GetComponent<AudioSource>() && succeedSound) {
			GetComponent<AudioSource>().PlayOneShot(succeedSound);
		}
	}

	private void PlayFailSound () {
		if (GetComponent<AudioSource>() && failSound) {
			GetComponent<AudioSource>().PlayOneShot(failSound);
		}
	}

	private IEnumerator GlowRune () {
		print("glowing rune");
		int emissionID = Shader.PropertyToID("_EmissionPower");
		float t = 0f;
		// Fades over about one second. Lerp clamps t, so the last frame sets exactly 1 even if t
		// overshoots.
		while (t < 1f) {
			t += Time.deltaTime;
			float val = Mathf.Lerp(0f, 1f, t);
			GetComponent<Renderer>().material.SetFloat(emissionID, val);
			yield return null;
		}
	}

	private IEnumerator ChangeColor () {
		int colorID = Shader.PropertyToID("_RuneColor");
		// Starts from the material's current color, so the fade has no jump.
		Color initColor = GetComponent<Renderer>().material.GetColor(colorID);
		float t = 0f;
		while (t < 1f) {
			t += Time.deltaTime;
			Color newColor = Color.Lerp(initColor, activatedColor, t);
			GetComponent<Renderer>().material.SetColor(colorID, newColor);
			yield return null;
		}
	}
}
