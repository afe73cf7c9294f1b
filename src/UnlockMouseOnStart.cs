/*
 * Unlocks the mouse through MouseMaster once, when this object starts.
 */
using UnityEngine;

public class UnlockMouseOnStart : MonoBehaviour
{
    void Start()
    {
        MouseMaster.UnlockMouse();
    }



}
