/*
 * Deactivates the assigned UI root at start, if one is set.
 */
using UnityEngine;

public class InspectionWindowUIContent : MonoBehaviour
{
    public GameObject UIRoot;

	private void Start()
	{
		if(UIRoot)
		{
            UIRoot.SetActive(false);
		}
	}
}
