using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Comparisons used by conditions. The value is the left operand, so Greater means value > threshold.
/// </summary>
public static class CompareHelper
{
    public static bool Compare(this float value, float threshold, CompareType compareType)
    {
        switch (compareType)
        {
            case CompareType.Less:
                return value < threshold;
            case CompareType.Greater:
                return value > threshold;
            case CompareType.Equal:
                return value == threshold;
            case CompareType.LessEqual:
                return value <= threshold;
            case CompareType.GreaterEqual:
                return value >= threshold;
            case CompareType.NotEqual:
                return value != threshold;
        }
        return false;
    }

    public static bool Compare(this int value, int threshold, CompareType compareType)
    {
        return Compare((float)value, (float)threshold, compareType);
    }

    /// <summary>
    /// Tests every item with the predicate: with or, any passing item is enough, otherwise all must
    /// pass. not inverts the combined result.
    /// </summary>
    public static bool CompareMany<T>(this IEnumerable<T> items, bool not, bool or, Func<T, bool> predicate)
    {
        bool result = or ? items.Any(predicate) : items.All(predicate);
        return not ? !result : result;
    }
}
