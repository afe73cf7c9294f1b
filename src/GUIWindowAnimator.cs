/*
 * Ties a window to a show/hide animation. Play opens the window before animating so the animation
 * is visible, and closes the window when an animation ends in the closed state.
 */
using UnityEngine;

public class GUIWindowAnimator : GUIAnimation
{
    GUIWindow _window;

    protected override void Start()
    {
        base.Start();

        _window = _gui as GUIWindow;
        // The starting played state follows whether the GUI is drawn at Start.
        _playedState = _gui.appearance.draw;

        animationCompleteEvent += OnAnimationComplete;
    }

    public override void Play()
    {
        _window.Open();
        base.Play();
    }

    void OnAnimationComplete(bool isOpened)
    {
        if (!isOpened)
        {
            _window.Close();
        }
    }
}
