/*
 * Moves a GUI object away from the position it had at Start and back, following a separate curve
 * on each axis. Play and Rewind flip a shared state flag and start a coroutine. Each coroutine
 * stops as soon as that flag no longer matches the value it started with. Only an uninterrupted
 * run raises the completion event.
 */
using UnityEngine;
using System;
using System.Collections;

[RequireComponent(typeof(GUIObject))]
public class GUIAnimation : MonoBehaviour {
	public event Action<GUIAnimation> playEvent;
	public event Action<bool> animationCompleteEvent;
	
	public float speed = 1f;
	public float xMovement = 0;
	public float yMovement = 0;
	public AnimationCurve xCurve = new AnimationCurve( new Keyframe(0,0), new Keyframe(1,1) );
	public AnimationCurve yCurve = new AnimationCurve( new Keyframe(0,0), new Keyframe(1,1) );
	public bool playSound = true;
	
	protected bool _playedState;
	protected GUIObject _gui;
	protected Vector2 _initialPos;
	
	/// <summary>
	/// Plays the animation.
	/// </summary>
	public virtual void Play() {
		PlaySound();
		_playedState = true;
		if (playEvent != null) {
			// Listeners run before the coroutine starts, so they can rewind other animations
			// first.
			playEvent(this);
		}
		StartCoroutine( PlayCoroutine() );
	}
	
	/// <summary>
	/// Rewinds the animation.
	/// </summary>
	public virtual void Rewind() {
		PlaySound();
		_playedState = false;
		StartCoroutine( RewindCoroutine() );
	}
	
	/// <summary>
	/// If not played, plays the animation. If played, rewinds the animation.
	/// </summary>
	public void Toggle() {
		if (_playedState) {
			Rewind();	
		} else {
			Play();
		}
	}

	public bool playedState {
		get {
			return _playedState;	
		}
	}
	
	protected virtual void Start () {
		_gui = GetComponent<GUIObject>();
		// Offsets are always applied relative to this starting position.
		_initialPos = _gui.pos;
	}
	
	IEnumerator PlayCoroutine() {
		// Captured so a later Rewind, which flips the flag, ends this run early.
		bool iPlayedState = _playedState;
		float t = 0;
		while (t < 1) {
			// Make sure there hasn't been a state change on this animation.
			if (_playedState != iPlayedState) {
				break;
			}
			
			// t reaches 1 after 1/speed seconds; with speed 2, that is half a second.
			t += Time.deltaTime * speed;
			float x = xCurve.Evaluate(t) * xMovement;
			float y = yCurve.Evaluate(t) * yMovement;
			Vector2 posMod = new Vector2(x, y);
			_gui.pos = _initialPos + posMod;
			yield return null;
		}
		if (animationCompleteEvent != null) {
			if (_playedState == iPlayedState) {
				// The event passes true after a play and false after a rewind.
				animationCompleteEvent(iPlayedState);
			}
		}
		yield break;
	}
	
	IEnumerator RewindCoroutine() {
		bool iPlayedState = _playedState;
		// Rewind runs the same curves backward from t = 1 to 0, returning to _initialPos.
		float t = 1;
		while (t > 0) {
			// Make sure there hasn't been a state change on this animation.
			if (_playedState != iPlayedState) {
				break;
			}
			
			t -= Time.deltaTime * speed;
			float x = xCurve.Evaluate(t) * xMovement;
			float y = yCurve.Evaluate(t) * yMovement;
			Vector2 posMod = new Vector2(x, y);
			_gui.pos = _initialPos + posMod;
			yield return null;
		}
		if (animationCompleteEvent != null) {
			if (_playedState == iPlayedState) {
				animationCompleteEvent(iPlayedState);
			}
		}
		yield break;
	}
	
	void PlaySound() {
		if (playSound == true) {
			if (GetComponent<AudioSource>()) {
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
