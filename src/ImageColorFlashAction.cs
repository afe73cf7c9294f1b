/*
 * Flashes an image to newColor, then fades it back to the color it had at Start, over about
 * 1/fadeSpeed seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class ImageColorFlashAction : MonoBehaviour, IAction
{
    public Image image;

    public Color newColor = Color.white;
    public float fadeSpeed = 1;
    /// <summary>
    /// Each new flash flips this flag. A running fade stops once the flag no longer matches the
    /// value it captured, so the newest flash takes over.
    /// </summary>
    private bool _coroutineSwitch;
    /// <summary>
    /// Captured only once in Start, so later color changes are not what the fade returns to.
    /// </summary>
    private Color _baseColor;

    #region IAction implementation
    
    void Start()
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        }

        if (image != null)
        {
            _baseColor = image.color;
        }
    }

    public void DoAction(object o)
    {
        if (image != null)
        {
            StartCoroutine(ChangeColorCoroutine());
        }
    }

    IEnumerator ChangeColorCoroutine()
    {
        _coroutineSwitch = !_coroutineSwitch;
        bool tmp = _coroutineSwitch;
        float t = 0;
        while (t < 1 && tmp == _coroutineSwitch)
        {

            // With fadeSpeed 2, t reaches 1 after about half a second. A final step past 1 is
            // clamped by Color.Lerp.
            t += Time.deltaTime * fadeSpeed;
            image.color = Color.Lerp(newColor, _baseColor, t);
            yield return null;
        }
    }
    #endregion
}
