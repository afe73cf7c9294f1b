using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Shows one icon in a RawImage. While hovered or selected it puts its icon in the description
/// panel.
/// </summary>
public class ItemIconUI : MonoBehaviour, ISelectHandler, IDeselectHandler, IPointerEnterHandler, IPointerExitHandler
{
    [Tooltip("Found among the children if empty")]
    public RawImage rawImageScript;

    protected IIcon _icon;

    public IIcon icon
    {
        get { return _icon; }
    }

    /// <summary>
    /// Refuses a null icon, and refuses while it already holds one; RemoveIcon frees it.
    /// </summary>
    public virtual bool SetIcon(IIcon newIcon)
    {
        if (newIcon == null || _icon != null)
        {
            return false;
        }

        _icon = newIcon;
        rawImageScript.texture = newIcon.icon;
        rawImageScript.enabled = true;
        return true;
    }

    public virtual void RemoveIcon()
    {
        _icon = null;
        rawImageScript.texture = null;
        // An empty RawImage would draw a plain rectangle, so it is switched off.
        rawImageScript.enabled = false;
    }

    public void OnSelect(BaseEventData eventData)
    {
        ShowDescription();
    }

    public void OnDeselect(BaseEventData eventData)
    {
        HideDescription();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        ShowDescription();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        HideDescription();
    }

    protected virtual void Awake()
    {
        if (rawImageScript == null)
        {
            rawImageScript = GetComponentInChildren<RawImage>();
        }
    }

    private void ShowDescription()
    {
        if (_icon != null && ItemDescriptionUI.instance != null)
        {
            ItemDescriptionUI.instance.SetIcon(_icon, this);
        }
    }

    private void HideDescription()
    {
        if (ItemDescriptionUI.instance != null)
        {
            ItemDescriptionUI.instance.RemoveIcon(this);
        }
    }
}
