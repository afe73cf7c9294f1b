using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Sets the raycaster to the fixed state on every call; it does not flip, so repeated calls have no
/// further effect.
/// </summary>
public class CanvasRaycasterStateAction : MonoBehaviour, IAction
{
    public GraphicRaycaster raycaster;  // declare a reference to the raycaster
    public bool state;                  // declare a state to toggle eabled and disabled switching
    void Start(){
    }
    public void DoAction(object o){
        raycaster.enabled = state;  // toggle raycaster switch
    }
}
