/*
 * Makes this object's AITarget target the player's transform at Start.
 */
using UnityEngine;

[RequireComponent(typeof(AITarget))]
public class TargetPlayerOnStart : MonoBehaviour
{
    void Start()
    {
        AITarget myTarget = GetComponent<AITarget>();
        myTarget.target = Player.instance.transform;
    }
}
