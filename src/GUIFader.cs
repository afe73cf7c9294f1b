/*
 * Fades the texture alpha up to maxAlpha when poked (on awake or on mouse entry), and back down to
 * minAlpha once fadeDelay seconds pass without a poke. A polling coroutine starts the fade-out.
 * The shared _isFaded flag stops duplicate fades and ends whichever fade is running when the other
 * one starts.
 */
using UnityEngine;
using System.Collections;

public class GUIFader : GUIObject {
    public float fadeDelay = 1;
    public float fadeOutSpeed = .2f;
    public float fadeInSpeed = .1f;
    public float maxAlpha = 1;
    public float minAlpha = .2f;
    float _lastPoke;
    bool _isFaded = true;


    public void Poke() {
        _lastPoke = Time.time;
        // Poking while already visible only refreshes the timer, so a second fade-in is not
        // stacked.
        if (_isFaded) {
            StartCoroutine(FadeIn());
        }
    }

    protected override void OnMouseEnterGUI() {
        Poke();
    }

    protected override void OnAwake() {
        StartCoroutine(CheckForFade());
        Poke();
    }


    IEnumerator CheckForFade() {
        while (true) {
            // FadeOut sets _isFaded at once, so this starts at most one fade-out per idle period.
            if (!_isFaded && Time.time - _lastPoke > fadeDelay) {
                StartCoroutine(FadeOut());
            }
            yield return null;
        }
    }

    IEnumerator FadeIn() {
        _isFaded = false;
        float t = 0;
        Color c = appearance.textureColor;
        float startAlpha = c.a;
        // The loop ends early once a fade-out flips _isFaded, handing the alpha over to it.
        // Lerping from the current alpha lets an interrupted fade continue smoothly; with
        // fadeInSpeed 0.1 a full fade takes about ten seconds.
        while (t < 1 && !_isFaded) {
            t += Time.deltaTime * fadeInSpeed;
            float alpha = Mathf.Lerp(startAlpha, maxAlpha, t);
            appearance.textureColor = new Color(c.r, c.g, c.b, alpha);
            yield return null;
        }
    }

    IEnumerator FadeOut() {
        _isFaded = true;
        float t = 0;
        Color c = appearance.textureColor;
        float startAlpha = c.a;
        while (t < 1 && _isFaded) {
            t += Time.deltaTime * fadeOutSpeed;
            float alpha = Mathf.Lerp(startAlpha, minAlpha, t);
            appearance.textureColor = new Color(c.r, c.g, c.b, alpha);
            yield return null;
        }
    }
}
