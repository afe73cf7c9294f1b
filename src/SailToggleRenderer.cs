/*
 * Sail variant that shows a single sail renderer only while raised, hiding it whenever the
 * component is enabled.
 */
using UnityEngine;

public class SailToggleRenderer : Sail {
    public Renderer sailRenderer;

    protected override void OnRaise() {
        base.OnRaise();
        if (sailRenderer) {
            sailRenderer.enabled = true;
        }
    }

    protected override void OnLower() {
        base.OnLower();
        if (sailRenderer) {
            sailRenderer.enabled = false;
        }
    }

    protected override void OnEnable() {
        base.OnEnable();
        sailRenderer.enabled = false;
    }
}
