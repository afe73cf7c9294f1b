/*
 * Exposes one serialized RectTransform reference, pointer, with no behaviour of its own.
 */
using UnityEngine;

public class RectTransformPointer : MonoBehaviour {
	
	public RectTransform pointer;

}
