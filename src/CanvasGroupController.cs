using UnityEngine;

//A class to show and hide UI that is done in the layers without destroying the objects
public class CanvasGroupController : MonoBehaviour {
	/// <summary>
	/// Falls back to this object's CanvasGroup in Start if left unset.
	/// </summary>
	public CanvasGroup cGroup; //Our reference to the CanvasGroup component, if this is passed in the editor then Start isn't needed
	
	/// <summary>
	/// Alpha alone would leave hidden UI clickable, so raycasts and interaction are toggled along
	/// with it.
	/// </summary>
	public void Show(){
        cGroup.alpha = 1;
        cGroup.blocksRaycasts = true;
        cGroup.interactable = true;
	}
	
	public void Hide(){
		cGroup.alpha = 0;
        cGroup.blocksRaycasts = false;
        cGroup.interactable = false;
    }
	
	void Start () {
		if (!cGroup){
			cGroup = gameObject.GetComponent<CanvasGroup>();
		}
	}
}
