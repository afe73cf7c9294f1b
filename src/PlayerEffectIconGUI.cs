/*
 * Draws the player's effect icons in one row that follows an effect details group. Each group
 * update runs RefreshIcons, which reuses existing icons for the first entries, creates new ones
 * when there are more details than icons, and destroys icons beyond the number of details. New
 * icons are placed from left to right by their index.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerEffectIconGUI : MonoBehaviour
{
    public EffectIconDetailsGroup effectGroup;
    List<EffectIcon> _effectIcons = new List<EffectIcon>();
    
    public float spaceInbetween;

    public float iconWidth = 48;

    public void RefreshIcons()
    {
        var details = effectGroup.effectDetails;

        // Looping to the larger count covers both growing and shrinking the row.
        int maxLength = Mathf.Max(details.Length, _effectIcons.Count);

        for (int i = 0; i < maxLength; i++)
        {
            if (i < details.Length)
            {
                SetIcon(i, details[i]);
            }
            else
            {
                // The index stays at details.Length because each removal shifts later icons down;
                // for example, with 3 icons and 1 detail, index 1 is removed twice.
                ClearIcon(details.Length);
            }
        }
    }

    void Start()
    {
        effectGroup.groupUpdatedEvent += RefreshIcons;
    }

    void SetIcon(int index, EffectIconDetails details)
    {
        EffectIcon icon;
        if (_effectIcons.Count <= index)
        {
            // Creates a child object named after the details, placed at the parent's origin.
            icon = (new GameObject(details.name) { transform = { parent = transform, localPosition = Vector3.zero} }).AddComponent<EffectIcon>();
            icon.appearance.inheritTransparency = true;
            _effectIcons.Add(icon);

            // For example, with iconWidth 48 and spaceInbetween 4, the third icon sits at x = 2 *
            // 52 = 104.
            float x_value = (_effectIcons.Count - 1) * (iconWidth + spaceInbetween);
            icon.pos = new Vector2(x_value, 0);
        }
        else
        {
            icon = _effectIcons[index];
        }

        icon.details = details;
    }

    void ClearIcon(int index)
    {
        var effectIcon = _effectIcons[index];
        _effectIcons.Remove(effectIcon);

        if (effectIcon != null)
        {
            Destroy(effectIcon.gameObject);
        }
    }
}
