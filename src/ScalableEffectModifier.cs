/*
 * Passes scalar to ScaleEffect on effects that implement IScalableEffect and leaves other effects
 * untouched.
 */
using UnityEngine;

public class ScalableEffectModifier : EffectModifier {
    public float scalar;


    public override void ModifyEffect(Effect effect) {
        IScalableEffect e = effect as IScalableEffect;
        if(e != null) {
            e.ScaleEffect(scalar);
        }
    }

}
