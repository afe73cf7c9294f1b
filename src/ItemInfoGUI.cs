using UnityEngine;

/// <summary>
/// Legacy GUI panel showing the title, description and icon of what the mouse is over. Callers pass
/// themselves as the source, and only the source that showed the info can hide it.
/// </summary>
public class ItemInfoGUI : GUIObject
{
    [Tooltip("Draws the icon; may be left empty")]
    public GUIObject iconGUI;

    [Tooltip("Set while trading, so item icons add their value to the description")]
    public bool showItemValue;

    public static ItemInfoGUI instance;

    private object _source;

    public static void ShowInfo(string title, string description, Texture icon, object source)
    {
        instance._source = source;
        instance.text.text = title + "\n" + description;

        if (instance.iconGUI != null)
        {
            instance.iconGUI.appearance.texture = icon;
        }

        instance.Show();
    }

    public static void HideItemInfo(object source)
    {
        // The panel may already be gone when icons are destroyed along with their scene.
        if (instance != null && instance._source == source)
        {
            instance._source = null;
            instance.Hide();
        }
    }

    protected override void OnAwake()
    {
        instance = this;
    }
}
