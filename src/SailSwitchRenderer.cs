/*
 * Sail variant that shows one renderer while raised and another while lowered, starting with the
 * lowered renderer whenever it is enabled; both renderers must be assigned.
 */
using UnityEngine;

public class SailSwitchRenderer : Sail {
    public Renderer raisedRenderer;
    public Renderer loweredRenderer;
    
    protected override void OnRaise() {
        base.OnRaise();
        raisedRenderer.enabled = true;
        loweredRenderer.enabled = false;
    }

    protected override void OnLower() {
        base.OnLower();
        raisedRenderer.enabled = false;
        loweredRenderer.enabled = true;
    }

    protected override void OnEnable() {
        base.OnEnable();
        raisedRenderer.enabled = false;
        loweredRenderer.enabled = true;
    }
}
