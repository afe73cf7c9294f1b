/*
 * Copies detectCollisionsState onto the CharacterController's detectCollisions flag once, at
 * Start.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class CharacterControllerDetectCollisionsState : MonoBehaviour 
{
    public bool detectCollisionsState;
    void Start()
    {
        CharacterController controller = GetComponent<CharacterController>();

        if (controller)
            controller.detectCollisions = detectCollisionsState;
    }
}
