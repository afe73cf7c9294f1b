/*
 * Base for components that test objects one at a time; FilterObjects returns a new array holding
 * the accepted objects in their original order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class Filter : MonoBehaviour
{
    public abstract bool DoesObjectBelong(object obj);

    public T[] FilterObjects<T>(IEnumerable<T> objects)
    {
        List<T> output = new List<T>();
        foreach (T t in objects)
        {
            if (DoesObjectBelong(t))
            {
                output.Add(t);
            }
        }
        return output.ToArray();
    }
}
