using System.Collections.Generic;

/// <summary>
/// Picks one of the added items with a chance in proportion to its weight. Returns the default value
/// (null for objects) when nothing was added.
/// </summary>
public class WeightedSelector<T>
{
    private List<T> _items = new List<T>();
    private List<float> _weights = new List<float>();
    private float _totalWeight;

    public void Add(T item, float weight)
    {
        _items.Add(item);
        _weights.Add(weight);
        _totalWeight += weight;
    }

    public float GetTotalWeight()
    {
        return _totalWeight;
    }

    /// <summary>
    /// Picks with UnityEngine.Random.
    /// </summary>
    public T Select()
    {
        return Select(UnityEngine.Random.Range(0f, _totalWeight));
    }

    /// <summary>
    /// Picks the item whose share of the running weight total holds value, a number from 0 to
    /// GetTotalWeight(). For example, weights 1 and 3 give the first item for 0 to 1 and the second
    /// for 1 to 4.
    /// </summary>
    public T Select(float value)
    {
        T last = default(T);
        float cumulative = 0f;
        for (int i = 0; i < _items.Count; i++)
        {
            if (_weights[i] <= 0f)
            {
                continue;
            }
            cumulative += _weights[i];
            last = _items[i];
            if (value < cumulative)
            {
                return _items[i];
            }
        }
        // A value at (or past) the total takes the last item that has weight.
        return last;
    }
}
