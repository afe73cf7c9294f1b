/*
 * Plays or stops an Animation, using the one on this object if none is set. Because it checks
 * isPlaying first, repeated calls never restart a clip that is already playing.
 */
using UnityEngine;

public class AnimationAction : MonoBehaviour, IAction
{
    public Animation anim;
    public bool play;


    public void DoAction(object o)
    {
        if (!anim)
        {
            anim = GetComponent<Animation>();
        }
        if (anim)
        {
            if (play && !anim.isPlaying)
            {
                anim.Play();
            }
            else if (!play && anim.isPlaying)
            {
                anim.Stop();
            }
        }
    }
}
