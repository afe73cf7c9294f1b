/*
 * Destroys this object seconds after its Effect raises transferredEvent. The handler unsubscribes
 * itself, so only the first transfer starts the countdown, and isCounting reports whether it has
 * begun.
 */
using UnityEngine;

public class EffectDurationAfterTransfer : MonoBehaviour
{
    // properties

    public float seconds = 180;
    public bool isCounting
    {
        get { return _isCounting; }
    }
    public float timeLeft
    {
        // Remaining seconds are start time plus seconds minus now; a countdown started at 100 with
        // 180 seconds returns 150 at time 130.
        get { return _startCountTime - Time.time + seconds; }
    }

    // fields

    Effect _effect;
    bool _isCounting = false;
    public float _startCountTime;

    // functions

    void Awake()
    {
        _effect = GetComponent<Effect>();
        if (_effect)
        {
            _effect.transferredEvent += StartTimer;
        }
        else
        {
            Debug.LogWarning("Couldn't Find effect", this);
        }
    }

    void StartTimer()
    {
        Invoke("OnTimeUp", seconds);
        _startCountTime = Time.time;
        _isCounting = true;
        _effect.transferredEvent -= StartTimer;
    }

    void OnTimeUp()
    {
        Destroy(gameObject);
    }
}
