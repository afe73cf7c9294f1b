// C#
using System.Collections;
using UnityEngine;

/// <summary>
/// Allows bobbing to happen based on time passed and inherited statistics
/// </summary>
public class FishCatcher: Conditional {
    public GameObject tempItem;

    /// <summary>
    /// Raised with the chosen fish's item prefab when a fish bites; CatchFish does nothing at all
    /// while this has no subscribers.
    /// </summary>
    public event System.Action<GameObject> catchFishEvent;

    public event System.Action fishGotAwayEvent;

    /// <summary>
    /// Each call starts a new pair of coroutines and registers this catcher as the current one.
    /// </summary>
    public void StartFishing() {
        StartCoroutine(TryToCatchFishCoroutine());
        StartCoroutine(UpdateVelocity());
        // set current fishcatcher to self
        FishingMaster.instance.currentFishCatcher = this;
    }

    public void StopFishing() {
        // This also stops a pending WatchForFishGetAway, so fishGotAwayEvent is not raised after
        // fishing stops.
        StopAllCoroutines();
        if(FishingMaster.instance.currentFishCatcher == this) {
            FishingMaster.instance.currentFishCatcher = null;
        }
        // UpdateVelocity is no longer running, so the last per-frame value would otherwise stay in
        // velocity.
        _velocity = Vector3.zero; // prevent jank for a couple frames
    }

    protected override void Start() {
        base.Start();
        StartFishing();
    }

    protected virtual void CatchFish() {
        if(catchFishEvent != null) {

            CatchableFishNode catchable = FishingMaster.instance.ChooseFish();
            if(catchable) {
                GameObject obj = catchable.itemPrefab;
                if(catchFishEvent != null && obj != null) {
                    // The get-away timer starts before subscribers run, so it counts from the
                    // moment of the bite.
                    StartCoroutine(WatchForFishGetAway(catchable));
                    catchFishEvent(obj);

                    // after the fish bites, the cracker bait fears for its life
                    RandomMovementAwayFromTransform ranMover =
                        gameObject.GetComponent<RandomMovementAwayFromTransform>();

                    // Assumes a RandomMovementAwayFromTransform component sits on the same object.
                    ranMover.targetTransform = Player.instance.transform;
                    ranMover.enabled = true;

                } else {
                    Debug.LogError("catch fish event should not be null when called", this);
                }
            }

        }
    }

    float GetWaitTime() {
        float fishingStat = Player.unitStats.GetStat(UnitStat.Fishing);
        // Example: with baseWaitTime 15 and a Fishing stat of 50, this gives 7.5; with a stat of
        // 80 it gives 3, which is raised to 5, so the final wait falls between 2.5 and 5 seconds.
        float waitTime = baseWaitTime * (1- (fishingStat/100.0f));
        if(waitTime < 5.0f)
            waitTime = 5.0f;
        waitTime = Random.Range(waitTime/2.0f, waitTime);
        return waitTime;
    }

    IEnumerator TryToCatchFishCoroutine() {
        while(true) {
            yield return new WaitForSeconds(GetWaitTime());
            // warning: bobber won't be 
            // in the water if !CheckConditions. 
            // Will still count as a try, though
            if(CheckConditions()) {
                CatchFish();
                // The loop ends after the first passing check even if ChooseFish returned nothing,
                // so no further tries happen until StartFishing runs again.
                break;
            }
        }
    }

    Vector3 _lastPos;
    Vector3 _velocity;

    public Vector3 velocity { get { return _velocity; }}

    public float bobberPhysicsForce = 5.0f;

    public float baseWaitTime = 15.0f;

    IEnumerator UpdateVelocity() {
        while(true) {
            // This is the previous position minus the current one, so it points against the motion
            // and is per frame, not per second; _lastPos starts at zero, so the first value is the
            // negated position.
            _velocity = _lastPos - transform.position;
            _lastPos = transform.position;
            yield return null;
        }
    }


    protected override bool CheckInternalConditions(object o) {
        // Random.value lies in [0, 1], so each check passes about one time in four.
        if(Random.value > 0.75f)
            return true;
        return false;
    }

    IEnumerator WatchForFishGetAway(CatchableFishNode fishNode) {
        if(fishNode) {
            float biteDuration = fishNode.biteDuration;
            float endTime = Time.time + biteDuration;
            while(Time.time < endTime) {
                yield return null;
            }
        }
        // Runs once biteDuration seconds have passed, unless StopFishing stopped the coroutine
        // first.
        OnFishGotAway();

    }

    void OnFishGotAway() {
        if(fishGotAwayEvent != null) {
            fishGotAwayEvent();
        }
    }
}
