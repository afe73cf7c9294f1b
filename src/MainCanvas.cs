/*
 * Makes one Canvas reference reachable from anywhere through a static instance set in Awake.
 */
using UnityEngine;

public class MainCanvas : MonoBehaviour {

    public static MainCanvas instance;

    public Canvas mainCanvas;

    void Awake() {
        // Every Awake overwrites this, so the most recently awakened MainCanvas wins.
        instance = this;
    }
}
