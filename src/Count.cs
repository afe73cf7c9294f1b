/*
 * Holds an integer kept between min and max and raises countChangedEvent when a set passes the
 * change check. With loop set, an out-of-range value wraps to the opposite end; without it, the
 * value is clamped. Start resets the value to defaultValue.
 */
using UnityEngine;
using System;

/// <summary>
/// Integer between min (1) and max (10). Roll around if needed.
/// </summary>
public class Count : MonoBehaviour
{
    private int _val;
    public int max = 10;
    public int min = 1;
    public bool loop;

    public int defaultValue = 1;

    public event Action<int> countChangedEvent;

    public int val
    {
        get
        {
            return _val;
        }
        set
        {
            // Wrapping ignores how far the value overshoots: with min 1, max 10 and loop set, 11
            // becomes 1 and 0 becomes 10.
            if (value != _val)
            {
                if (value < min)
                {
                    value = loop ? max : min;
                }

                if (value > max)
                {
                    value = loop ? min : max;
                }

                _val = value;

                if (countChangedEvent != null)
                {
                    countChangedEvent(_val);
                }
            }
        }
    }

    public void Increment()
    {
        val += 1;
    }

    public void Decrement()
    {
        val -= 1;
    }

    public void Reset()
    {
        val = defaultValue;
    }

    void Start()
    {
        Reset();
    }
}
