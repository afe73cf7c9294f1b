/*
 * Plays a sound in one of three ways: at this object's position through SoundMaster, as a quick
 * SoundMaster sound, or on an AudioSource. playAtLocation wins over playQuickFromSoundMaster. The
 * AudioSource route is used only when both are off.
 */
using UnityEngine;
using UnityEngine.Audio;

public class PlaySound : MonoBehaviour, IAction {
    public AudioClip clip;
    public AudioSource source;

    public bool playQuickFromSoundMaster;

    public bool playAtLocation;
    public bool atLoc2D;
    public AudioMixerGroup atLocMixerGroup;

    [Range (0f, 1f)]
    public float atLocationVolume = 1;

    public void DoAction (object o) {
        if (playAtLocation) {
            // The fourth argument is 0 when atLoc2D is set and 1 otherwise.
            SoundMaster.PlayAtLoc (clip, transform.position, atLocationVolume, atLoc2D ? 0 : 1, atLocMixerGroup);
        } else if (playQuickFromSoundMaster) {
            SoundMaster.PlayQuick (clip);
        } else {
            AudioSource src = GetComponent<AudioSource> ();
            // An assigned source overrides any AudioSource on this object.
            if (source) {
                src = source;
            }
            if (src) {

                // If clip is unset, the source plays whatever clip it already holds.
                if (clip) {
                    src.clip = clip;
                }

                src.Play ();
            }
        }
    }

    /// <summary>
    /// Overload with no argument that forwards null.
    /// </summary>
    public void DoAction () {
        DoAction (null);
    }

}
