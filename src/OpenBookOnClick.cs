/*
 * On use, toggles the book UI with the configured text asset.
 */
using UnityEngine;

public class OpenBookOnClick : ItemClickEffect {
    public TextAsset textAsset;

    protected override void OnApply()
    {
        BookUI.instance.Toggle(textAsset);
    }
}
