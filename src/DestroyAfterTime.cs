using UnityEngine;

/// <summary>
/// Destroys the object once lifetime seconds of game time have passed since counting last started;
/// the check runs in the inherited OnUpdate.
/// </summary>
public class DestroyAfterTime : PeriodicUpdater 
{
    float _startTime;

    public bool startCountingOnStart =true;

    public float lifetime = 10;

    bool _counting;
    public bool counting
    {
        get
        {
            return _counting;
        }
        set
        {
            // Only switching on resets the start time, so StopCounting followed by StartCounting
            // restarts the full lifetime rather than resuming it.
            if (value)
            {
                _startTime = Time.time;
            }

            _counting = value;
        }
    }

    public void StartCounting()
    {
        counting = true;
    }

    public void StopCounting()
    {
        counting = false;
    }

    protected override void OnInitialize()
    {
        if(startCountingOnStart)
            counting = true;
    }

    protected override void OnUpdate()
    {
        if(counting)
        {
            // Example: started at time 5 with lifetime 10, the object is destroyed on the first
            // check after time 15.
            if(_startTime + lifetime < Time.time)
            {
                Destroy(gameObject);
            }
        }
    }

}
