/*
 * Base for components that expose one value of any type.
 */
using UnityEngine;

public abstract class ParameterGetter : MonoBehaviour
{
    public abstract object parameter { get; }
}
