/*
 * Logs this object's name when its click effect method is called.
 */
using UnityEngine;
using InstantiatableInx;

public class PrintOnClickEffect : MonoBehaviour
{
    public void OnClickEffect()
    {
        print(name + " was clicked");
    }
}
