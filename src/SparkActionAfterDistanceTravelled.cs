/*
 * Sparks actions after the player has travelled a set distance. A coroutine started on each enable
 * samples the player's virtual position every checkPeriod seconds. It adds the straight-line
 * distance between samples and sparks once when the running total reaches sparkAfterMeters.
 */
using UnityEngine;
using System.Collections;

public class SparkActionAfterDistanceTravelled : ActionSparker
{
    /// <summary>
    /// Threshold, also passed as an int to both conditions and actions on each spark.
    /// </summary>
    public float sparkAfterMeters = 512.0f;
    public float checkPeriod = 10.0f;
    public bool clearDistanceAfterSpark;
    public bool checkConditions;

    float _metersTravelled;
    Vector3 _lastPosition;

    /// <summary>
    /// Overridden without calling base, so the base Start logic does not run for this sparker.
    /// </summary>
    protected override void Start()
    {
        //Intentionally empty
    }

    IEnumerator CheckDistanceCoroutine()
    {
        _lastPosition = Player.instance.transform.GetVirtualPosition();
        // The loop ends once the object is destroyed or inactive. OnEnable starts it again from a
        // fresh position sample.
        while(gameObject && gameObject.activeInHierarchy)
        {
            Vector3 newPosition = Player.instance.transform.GetVirtualPosition();

            // When checkConditions is set, movement is counted only while conditions pass. The
            // last position is still updated below, so distance moved during failing checks is
            // lost.
            if (!checkConditions || (checkConditions && CheckConditions()))
            {
                _metersTravelled += Vector3.Distance(_lastPosition, newPosition);

                if (_metersTravelled >= sparkAfterMeters)
                {
                    if (clearDistanceAfterSpark)
                    {
                        _metersTravelled = 0.0f;
                    }
                    else
                    {
                        // The excess carries over. For example, 600 travelled with a threshold of
                        // 512 leaves 88. At most one spark happens per check, so 1100 leaves 588,
                        // which sparks again on the next check.
                        _metersTravelled -= sparkAfterMeters;
                    }

                    SparkAction((int)sparkAfterMeters);
                }
            }

            _lastPosition = newPosition;
            yield return new WaitForSeconds(checkPeriod);
        }
    }

    void OnEnable()
    {
        StartCoroutine(CheckDistanceCoroutine());
    }
}
