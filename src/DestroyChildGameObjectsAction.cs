/*
 * Destroys all children of a target object, or of this object when none is set, either at once or
 * after a delay.
 */
using UnityEngine;
using System.Linq;

public class DestroyChildGameObjectsAction:MonoBehaviour,IAction{
    public GameObject targetGameObject;
    public float delay;
    public void DoAction(object o){
        if(!targetGameObject) targetGameObject=gameObject;
        if(delay>0) Invoke("DestroyGO",delay);
        else DestroyGO();
    }
    void DestroyGO(){
		// Collecting the children into an array first gives the loop a fixed list to walk; Unity
		// finishes each Destroy at the end of the frame.
		var children = targetGameObject.transform.GetChildren().Select(n => n.gameObject).ToArray();
		for (int i = 0; i < children.Length; i++)
		{
            Destroy(children[i]);
		}
	}
}
