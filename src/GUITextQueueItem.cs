/*
 * Shows a queued text for duration seconds, then fades its alpha from 1 to 0 over roughly
 * 1/fadeSpeedScalar seconds. After that it removes itself from the queue's list and destroys its
 * object.
 */
using UnityEngine;
using System.Collections;

public class GUITextQueueItem : GUIObject {
    float _creationTime;
    public float duration = 1;
    public float fadeSpeedScalar = 1;
    public GUITextQueue textQueue;

    protected override void OnAwake() {
        base.OnAwake();
        _creationTime = Time.time;
        StartCoroutine(DestroyMe());
    }

    IEnumerator DestroyMe() {
        while (Time.time < _creationTime + duration) {
            yield return null;
        }
        float t = 0;
        while (t < 1) {
            t += Time.deltaTime * fadeSpeedScalar;
            textAlpha = Mathf.Lerp(1,0,t);
            yield return null;
        }
        // Removal happens before Destroy, so the queue's list does not keep the destroyed item.
        textQueue.textQueue.Remove(this);
        Destroy(gameObject);
    }
}
