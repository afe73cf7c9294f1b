using UnityEngine;
using UI;

/// <summary>
/// One action per axis. DoAction makes the first step on a press, and Update repeats it while the
/// input stays held.
/// </summary>
public class ShiftZoomMapGridAction : MonoBehaviour, IAction
{
    public enum Axis
    {
        Horizontal,
        Vertical,
        Zoom
    }

    public Axis axis;
    public GridController gridController;

    public MapGamepadController mapGamepadController;

    //Inputs
    public float zoomSpeedModifier = 0.2f;
    private bool _inputHeld = false;
    //Scrolling effect
    private float _inputTimer = 0;   //The last time the input was used
    public float fastScrollDelay = 0.5f; //The time to wait before fast scrolling
    public float fastScrollSpeed = 0.1f; //The speed of the fast scrolling
    private bool _fastScrolling;

    /// <summary>
    /// A zero axis value counts as positive here, so a press that reads exactly 0 still shifts the
    /// map by +1.
    /// </summary>
    public void DoAction(object o)
    {
        if (axis == Axis.Horizontal)
        {
            float h = SaltInputManager.instance.GetAxis(InputName.DPadHorizontal);
            if (h < 0)
            {
                ShiftMapHorizontal(-1);
            }
            else
            {
                ShiftMapHorizontal(1);
            }

            _inputHeld = true;
            // The press time starts the fastScrollDelay countdown in Update before repeat shifting
            // begins.
            _inputTimer = Time.time;
        }
        else if (axis == Axis.Vertical)
        {
            float v = SaltInputManager.instance.GetAxis(InputName.DPadVertical);
            if (v < 0)
            {
                ShiftMapVertical(-1);
            }
            else
            {
                ShiftMapVertical(1);
            }

            _inputHeld = true;
            _inputTimer = Time.time;
        }
        else if (axis == Axis.Zoom)
        {
            float z = SaltInputManager.instance.GetAxis(InputName.Vertical2);

            // Zoom is not time gated; Update zooms again every frame while the stick is off zero.
            ZoomMap(z);

            _inputHeld = true;
        }

        // Runs after any shift or zoom so the add island button matches the cell now under the
        // offset.
        mapGamepadController.SetAddIslandButtonStatus();
    }

    public void ShiftMapVertical(int amount)
    {
        gridController.ShiftGridUp(amount);
    }

    public void ShiftMapHorizontal(int amount)
    {
        gridController.ShiftGridRight(amount);
    }

    public void ZoomMap(float amount)
    {
        gridController.mapScrollRectController.ZoomMap(amount * zoomSpeedModifier);
    }

    //Used to detect if the button is let go and fast scrolling should start
    void Update()
    {
        //If the axis is set to zoom, do the zoom checks instead
        if (axis == Axis.Zoom)
        {
            // Zoom has no repeat delay: each frame with a nonzero Vertical2 value zooms by value
            // times zoomSpeedModifier, e.g. 1 × 0.2 = 0.2 per frame.
            if (_inputHeld)
            {
                float z = SaltInputManager.instance.GetAxis(InputName.Vertical2);
                if (z != 0)
                {
                    ZoomMap(z);
                }
                else
                {
                    _inputHeld = false;
                    _fastScrolling = false;
                }
            }

            // Returns here so the zoom axis never reaches the D-pad repeat logic below.
            return;
        }


        if (axis == Axis.Horizontal)
        {
            if (_inputHeld)
            {
                float h = SaltInputManager.instance.GetAxis(InputName.DPadHorizontal);
                if (h != 0)
                {
                    //fast-scrolling logic - bulletproof
                    if (!_fastScrolling)
                    {
                        //if I'm not fastscrolling, check to see if the amount of time has passed for fast scroll to start
                        if ((Time.time - _inputTimer) > fastScrollDelay)
                        {
                            int amount = h > 0 ? 1 : -1;
                            ShiftMapHorizontal(amount);

                            //Override the amount of time to be the time at which the next fast scroll action must be taken
                            _fastScrolling = true;
                            // The timer is pushed into the future, so the first repeat waits
                            // Time.time + 0.1 + 0.1, about 0.2 s, before the next step. The later
                            // steps are 0.1 s apart.
                            _inputTimer = Time.time + fastScrollSpeed;
                        }
                    }
                    else // Fast scrolling logic - in the case where I "Stole" the input and I already started to fast scroll
                    {
                        if ((Time.time - _inputTimer) > fastScrollSpeed)
                        {
                            int amount = h > 0 ? 1 : -1;
                            ShiftMapHorizontal(amount);
                            _inputTimer = Time.time;
                        }
                    }
                }
                else //If no button is being pressed, set the inputHeld to false and the fastscrolling to false
                {
                    _inputHeld = false;
                    _fastScrolling = false;
                }
            }
        }
        else if (axis == Axis.Vertical)
        {
            if (_inputHeld)
            {
                float v = SaltInputManager.instance.GetAxis(InputName.DPadVertical);
                if (v != 0)
                {
                    //fast-scrolling logic - bulletproof
                    if (!_fastScrolling)
                    {
                        //if I'm not fastscrolling, check to see if the amount of time has passed for fast scroll to start
                        if ((Time.time - _inputTimer) > fastScrollDelay)
                        {
                            int amount = v > 0 ? 1 : -1;
                            ShiftMapVertical(amount);

                            //Override the amount of time to be the time at which the next fast scroll action must be taken
                            _fastScrolling = true;
                            _inputTimer = Time.time + fastScrollSpeed;
                        }
                    }
                    else // Fast scrolling logic - in the case where I "Stole" the input and I already started to fast scroll
                    {
                        if ((Time.time - _inputTimer) > fastScrollSpeed)
                        {
                            int amount = v > 0 ? 1 : -1;
                            ShiftMapVertical(amount);
                            _inputTimer = Time.time;
                        }
                    }
                }
                else //If no button is being pressed, set the inputHeld to false and the fastscrolling to false
                {
                    _inputHeld = false;
                    _fastScrolling = false;
                }
            }
        }
    }
}
