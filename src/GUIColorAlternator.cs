/*
 * Every frame while drawn, blends the texture colour between color1 and color2 along a sine wave,
 * or holds color1 when alternate is off.
 */
using UnityEngine;
using System.Collections;

public class GUIColorAlternator : GUIObject {
    public Color color1 = Color.black;
    public Color color2 = Color.white;
    public float speed = 1;
    public bool alternate = true;
    
    protected override void OnAwake() {
        StartCoroutine(AlternateColors());
    }

    IEnumerator AlternateColors() {
        while (true) {
            if (appearance.draw) {
                if (alternate) {
                    // The sine is remapped from -1..1 to 0..1: at s = 1 the colour is all color1,
                    // at s = 0.5 an even mix, and at s = 0 all color2, with speed scaling how fast
                    // it cycles.
                    float s = (Mathf.Sin(Time.time * speed) + 1) / 2;
                    Color c1 = color1 * s;
                    Color c2 = color2 * (1 - s);
                    appearance.textureColor = c1 + c2;
                } else {
                    appearance.textureColor = color1;
                }
            }
            yield return null;
        }
    }
}
