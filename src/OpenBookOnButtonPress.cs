/*
 * Shows the assigned text asset in the book UI when the button is pressed.
 */
using UnityEngine;

public class OpenBookOnButtonPress : MonoBehaviour
{
    #region Public Vars

    public TextAsset textAsset;

    #endregion

    #region Main Methods

    public void OnButtonPressed()
    {
        BookUI.instance.Show(textAsset);
    }

    #endregion
}
