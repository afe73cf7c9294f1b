/*
 * Sparks actions when the left or right mouse button is pressed while the mouse is unlocked and
 * the pointer is not over an EventSystem object, such as UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SparkActionOnClickOutside : ActionSparker
{
    void Update()
    {
        if(!MouseMaster.isMouseLocked && 
            (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)))
        {
            if (!EventSystem.current.IsPointerOverGameObject())
            {
                SparkAction();
            }            
        }
    }
}
