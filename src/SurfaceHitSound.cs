/*
 * Maps each surface type to a group of clips, filled from initialGroups in Awake. Play picks a
 * random clip from the matching group and plays it on this object's AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;

// Used for sound effects when a bullet hits some surface
// so that arrows can play a sharp "thud" when hitting stone walls, etc.

[RequireComponent(typeof(AudioSource))]
public class SurfaceHitSound : MonoBehaviour
{
    [System.Serializable]
    public class SurfaceHitSoundGroup
    {
        public SurfaceType surfaceType;
        public AudioClip[] clips;

        public SurfaceHitSoundGroup (){}

        public SurfaceHitSoundGroup (SurfaceType surfaceType)
        {
            this.surfaceType = surfaceType;
        }

        /// <summary>
        /// Returns null for an empty clip array, so Play then assigns no clip.
        /// </summary>
        public AudioClip GetRandomClip ()
        {
            if (clips.Length > 0)
                return clips[Random.Range(0, clips.Length)];
            return null;
        }
    }

    public SurfaceHitSoundGroup[] initialGroups;

    /// <summary>
    /// Awake fills this map. If two groups share a surfaceType, the later one replaces the earlier.
    /// </summary>
    Dictionary<SurfaceType, SurfaceHitSoundGroup> _soundGroups = new Dictionary<SurfaceType, SurfaceHitSoundGroup>();

    public void Play (SurfaceType surfaceType)
    {
        // Surface types with no group play nothing.
        if (_soundGroups.ContainsKey(surfaceType))
        {
            SurfaceHitSoundGroup group = _soundGroups[surfaceType];
            AudioClip clip = group.GetRandomClip();
            GetComponent<AudioSource>().clip = clip;
            GetComponent<AudioSource>().Play();
        }
    }

    void Awake()
    {
        foreach (SurfaceHitSoundGroup g in initialGroups)
            _soundGroups[g.surfaceType] = g;
    }
}
