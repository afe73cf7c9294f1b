/*
 * Holds one integer value on a GameObject for other components to share.
 */
using UnityEngine;

public class IntegerVariable : MonoBehaviour
{
    public int val;
}
