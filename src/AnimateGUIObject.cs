/*
 * Slides the attached GUIObject between a home position and home plus offset. Open slides it in,
 * switches input to GUI mode and starts drawing, while Close slides it out and restores default
 * input. Setting targetPos restarts slideTime at 0, and Update then lerps from the position saved
 * at that moment toward the target until slideTime reaches 1. Open and Close do nothing until
 * LateStart has read the home position one frame after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimateGUIObject : MonoBehaviour
{
    /// <summary>
    /// Fraction of the slide covered per second; at 5 a slide lasts about 0.2 seconds.
    /// </summary>
    public static float slideSpeed = 5f;
	public Vector2 offset;

    private GUIObject _guiObject;
	private Vector2 _homePos;

    private Vector2 _targetPos;
    public Vector2 targetPos
    {
        get { return _targetPos; }
        set
        {
            _targetPos = value;
            slideTime = 0;
        }
    }

    private Vector2 _lastPos;

    private bool _initialized;
    private bool _open;
    public bool isOpen { get { return _open; } }

    /// <summary>
    /// Starts at 1 so Update moves nothing before the first target is set; the setter caps any
    /// value above 1.
    /// </summary>
    private float _slideTime = 1f;
    public float slideTime
    {
        get { return _slideTime; }
        set
        {
            if (value > 1)
            {
                _slideTime = 1;
            }
            else
            {
                _slideTime = value;
            }
        }
    }

    public void Open()
    {
        //Don't try to open if we aren't initialized
        if (!_initialized)
            return;

        //Set the GUI mode
        InputMode.mode = InputModeType.Gui;

        _lastPos = new Vector2(_guiObject.position.pixelInset.x, _guiObject.position.pixelInset.y);
        targetPos = _homePos;
        _guiObject.appearance.draw = true;
        _open = true;
    }

    public void Close()
    {
        //Don't try to close if we aren't initialized
        if (!_initialized)
            return;

        InputMode.mode = InputModeType.Default;
        
        _lastPos = new Vector2(_guiObject.position.pixelInset.x, _guiObject.position.pixelInset.y);
        targetPos = _homePos + offset;
        _open = false;
    }

    void Start()
    {
        _guiObject = GetComponent<GUIObject>();
        _guiObject.appearance.draw = false;

        StartCoroutine(LateStart());
    }

    void Update()
    {
        if (slideTime < 1)
        {
            slideTime += Time.deltaTime * slideSpeed;
            Vector2 newPos = Vector2.Lerp(_lastPos, targetPos, slideTime);
            _guiObject.position.pixelInset.x = newPos.x;
            _guiObject.position.pixelInset.y = newPos.y;
        }
        else if (!_open)
        {
            // Drawing stops only after a closing slide has finished, so the slide-out stays
            // visible.
            _guiObject.appearance.draw = false;
        }
    }

    void SetTargetPos()
    {
        _lastPos = new Vector2(_guiObject.position.pixelInset.x, _guiObject.position.pixelInset.y);

        if (targetPos == _homePos)
        {
            targetPos = _homePos + offset;
        }
        else
        {
            targetPos = _homePos;
        }
    }

    IEnumerator LateStart()
    {
        yield return null;
        //perform startup stuff
        _homePos = new Vector2(_guiObject.position.pixelInset.x, _guiObject.position.pixelInset.y);
        
        // Jumps straight to the closed position; the Close below then targets that same spot, so
        // no slide is seen.
        Vector2 startPos = _homePos + offset;
        _guiObject.position.pixelInset.x = startPos.x;
        _guiObject.position.pixelInset.y = startPos.y;

        _initialized = true;

        Close();
    }
}
