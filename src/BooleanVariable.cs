/*
 * Holds one boolean value on a GameObject for other components to share.
 */
using UnityEngine;

public class BooleanVariable : MonoBehaviour
{
    public bool val;
}
