/*
 * Each physics step, moves this object to the main camera's viewport point for the target position
 * plus the offset.
 */
using UnityEngine;

public class GUITextureFollowTransform : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;
	
	private void Start()
	{
	}
	
	private void FixedUpdate()
	{
		Vector3 screenPos = Camera.main.WorldToViewportPoint(target.position + offset);
		transform.position = screenPos;
	}
}
