/*
 * Sets the bar's pixel-inset width to maxWidth times a percent clamped to 0..1, and notifies
 * observers on every set.
 */
using UnityEngine;

public class GUIProgressBar : GUIObject {
    public float maxWidth = 0;
    float _percent;
    public Observer onChangePercentObserver = new Observer();

    public float percent {
        get { return _percent; }
        set {
            // Out-of-range values are clamped; for example, 1.5 becomes 1 and gives a full-width
            // bar.
            if (value > 1) value = 1;
            if (value < 0) value = 0;
            _percent = value;
            OnChangePercent();
            onChangePercentObserver.Notify();
        }
    }

    void OnChangePercent() {
        float newWidth = maxWidth * percent;
        Rect rect = position.pixelInset;
        position.pixelInset = new Rect(rect.x, rect.y, newWidth, rect.height);
    }

    protected override void OnAwake() {
        // A non-positive maxWidth means the inset width at awake is taken as the full width.
        if (maxWidth <= 0) {
            maxWidth = position.pixelInset.width;
        }
    }
}
