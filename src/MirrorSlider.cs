/*
 * Follows another slider's value each frame, snapping or easing toward it depending on
 * fillBehaviour. Fill snaps downward and eases upward, Drain snaps upward and eases downward, and
 * Both eases in both directions. It also snaps at start, when the mirrored controller raises
 * onInitSlider, and when a save load completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MirrorSlider : StatBarController
{
    public Slider mirroredSlider;
    public StatBarController mirroredSliderController;

    public float adjustSpeed = .3f;
    public enum FillBehaviour { Drain, Fill, Both }
    public FillBehaviour fillBehaviour = FillBehaviour.Fill;
    float _targetValue;

    public override void Start()
    {
        base.Start();

        if (mirroredSlider != null)
        {
            SetSliderValue(mirroredSlider.value);
        }
        if (mirroredSliderController != null)
        {
            //subscribe to any spells which may cause the mirrored slider
            //to skip it's fancy slider filling and just goto the needed value
            mirroredSliderController.onInitSlider+= initSlider;
        }
        // Load completion also snaps the value, so a restored value is not eased in from the old
        // one.
        SaveMaster.instance.loadCompleteEvent+= initSlider;
    }

    void initSlider()
    {
        if (mirroredSlider != null)
        {
            SetSliderValue(mirroredSlider.value);
        }
    }

    void Update()
    {
        if (mirroredSlider != null)
        {
            _targetValue = mirroredSlider.value;
            if (slider.value > _targetValue)
            {
                if (fillBehaviour == FillBehaviour.Fill)
                {
                    SetSliderValue(_targetValue);
                }
                else
                {
                    // Steps down at adjustSpeed per second and clamps at the target so it never
                    // overshoots; for example, from 0.8 to 0.5 at 0.3 per second takes one second.
                    SetSliderValue(slider.value-adjustSpeed*Time.deltaTime);
                    if (slider.value < _targetValue)
                    {
                        SetSliderValue(_targetValue);
                    }
                }

            }
            else if (slider.value < _targetValue)
            {
                if (fillBehaviour == FillBehaviour.Drain)
                {
                    SetSliderValue(_targetValue);
                }
                else
                {
                    // The same easing works upward, clamped to the target.
                    SetSliderValue(slider.value + adjustSpeed * Time.deltaTime);
                    if (slider.value > _targetValue)
                    {
                        SetSliderValue(_targetValue);
                    }
                }
            }
        }
    }
}
