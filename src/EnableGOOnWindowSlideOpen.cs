/*
 * Turns a target object on while the sliding window on this object is open and off while it is
 * closed.
 */
using UnityEngine;

[RequireComponent(typeof(GUISlidingWindow))]
public class EnableGOOnWindowSlideOpen : MonoBehaviour {
	public GameObject targetGameobject;

	void Start() {
		GetComponent<GUISlidingWindow>().WindowSlidOpenEvent += OnWindowSlide;
	}

	void OnWindowSlide(bool isOpen) {
		if (isOpen) {
			targetGameobject.SetActive(true);
		} else {
			targetGameobject.SetActive(false);
		}
	}
}
