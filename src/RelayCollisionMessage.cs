using UnityEngine;

public class RelayCollisionMessage : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnCollisionEnter(Collision other)
	{
		// Forwards to the parent chain under the OnCollisionEnter name; trigger hits pass a
		// Collider, not a Collision, so receivers must accept both.
		if (transform.parent)
			transform.parent.SendMessageUpwards("OnCollisionEnter", other);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (transform.parent)
			transform.parent.SendMessageUpwards("OnCollisionEnter", other);
	}
}
