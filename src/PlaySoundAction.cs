/*
 * Plays this object's AudioSource, cached in Awake, whenever DoAction runs; the argument is
 * ignored.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlaySoundAction : MonoBehaviour, IAction {
    AudioSource audioSource;

    public void Awake() {
        audioSource = GetComponent<AudioSource>();
    }

    public void DoAction(object o) {
        audioSource.Play();
    }
}
