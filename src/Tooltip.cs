/*
 * Asks the shared TooltipUI to show this tooltip when the pointer enters or the object is
 * selected, and to hide it when the pointer leaves. Subclasses override GetTooltipText to supply
 * their own text.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Tooltip : MonoBehaviour, IEventSystemHandler, ISelectHandler, IPointerEnterHandler, IPointerExitHandler
{
    public string defaultText;
    
    public virtual string GetTooltipText()
    {
        return defaultText;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        TooltipUI.instance.ShowTooltip(this);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        TooltipUI.instance.HideTooltip();
    }

    public void OnSelect(BaseEventData eventData)
    {
        TooltipUI.instance.ShowTooltip(this);
    }
}
