/*
 * Keeps at most one of the listed animations in its played state by rewinding the others when any
 * one plays.
 */
using UnityEngine;

public class ExclusiveGUIAnimators : MonoBehaviour {
	public GUIAnimation[] animations;
	
	void Start () {
		foreach (GUIAnimation anim in animations) {
			anim.playEvent += OnAnimationPlay;
		}
	}
	
	void OnAnimationPlay(GUIAnimation guiAnimation) {
		foreach (GUIAnimation anim in animations) {
			// The animation that just played is already marked played, so it is excluded here.
			if (anim.playedState == true) {
				if (anim != guiAnimation) {
					anim.Rewind();
				}
			}
		}
	}
}
