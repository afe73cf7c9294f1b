using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel describing one icon at a time. Callers pass themselves as the source, and only the source
/// that set the shown icon can remove it, so a late exit from one slot does not clear the next.
/// </summary>
[RequireComponent(typeof(UIElement))]
public class ItemDescriptionUI : MonoBehaviour
{
    public RawImage iconRawImage;
    public Text titleText;
    public Text descriptionText;
    public Text priceText;

    [Tooltip("Shows an item's price with its description, e.g. while trading")]
    public bool showPrice;

    public static ItemDescriptionUI instance;

    private UIElement _uiElement;
    private object _source;

    public void SetIcon(IIcon icon, object source)
    {
        _source = source;

        if (iconRawImage != null)
        {
            iconRawImage.texture = icon.icon;
        }

        if (titleText != null)
        {
            titleText.text = icon.title;
        }

        if (descriptionText != null)
        {
            descriptionText.text = icon.description;
        }

        if (priceText != null)
        {
            // Only items have a price; showPrice is read here, on each display.
            Item item = icon as Item;
            priceText.text = showPrice && item != null ? "Price: " + item.modifiedPrice : string.Empty;
        }

        _uiElement.Show();
    }

    public void RemoveIcon(object source)
    {
        if (_source == source)
        {
            _source = null;
            _uiElement.Hide();
        }
    }

    void Awake()
    {
        instance = this;
        _uiElement = GetComponent<UIElement>();
    }
}
