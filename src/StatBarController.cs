/*
 * Drives a slider as a stat bar. Values are clamped to the 0–1 range, and the bar is hidden
 * through the CanvasGroup alpha once the value reaches zero, then shown again when it rises.
 * InitSlider only fires onInitSlider for listeners.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class StatBarController : MonoBehaviour {
    public System.Action onInitSlider;

    public Slider slider;

    private CanvasGroup canvasGroup;

    /// <summary>
    /// Remembers whether the bar was hidden for being empty, so visibility changes only on
    /// transitions and not on every call.
    /// </summary>
    private bool _wasEmpty = false;

    public void InitSlider()
    {
        if (onInitSlider != null)
        {
            onInitSlider();
        }
    }

    public void SetSliderValue(float val)
    {
        // Fills in missing references if the slider is not set yet.
        if (slider == null)
        {
            initController();
        }
        if (val > 1)
        {
            slider.value = 1;
        }
        else if (val < 0)
        {
            slider.value = 0;
        }
        else
        {
            slider.value = val;
        }

        // Showing also needs a value above 0.001. A value such as 0.0005 is not approximately
        // zero, but it still keeps an emptied bar hidden.
        if (!_wasEmpty && Mathf.Approximately(slider.value, 0))
        {            
            SetSliderVisible(false);
            _wasEmpty = true;
        }
        else if (_wasEmpty && !Mathf.Approximately(slider.value, 0) && slider.value > .001f)
        {
            SetSliderVisible(true);
            _wasEmpty = false;
        }        
    }

    public void SetSliderVisible(bool visible)
    {
        if (visible)
        {          
            canvasGroup.alpha = 1;
        }
        else
        {
            canvasGroup.alpha = 0;
        }
    }

    public virtual void Start()
    {

    }

	// Use this for initialization
	void Awake ()
    {
       initController();
	}

    /// <summary>
    /// Only references that are still unset get filled, so a slider assigned in the Inspector is
    /// kept.
    /// </summary>
    private void initController()
    {
        if (canvasGroup == null)
        {
            canvasGroup = gameObject.GetComponent<CanvasGroup>();
        }
        if (slider == null)
        {
            slider = gameObject.GetComponent<Slider>();
        }
    }
	
}
