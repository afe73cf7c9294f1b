using UnityEngine;

public class AnimatorTest : MonoBehaviour 
{
	public Animator animator;
	public CharacterController cc;
	public float speed = 3f;
	public float hp = 10f;
	public float rotateSpeed = 3f;
	
	
	
	// Use this for initialization
	void Start () 
	{
		cc = GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update () 
	{
		// Keeps the animator's speed parameter within 0 to 100.
		speed = Mathf.Clamp(speed, 0, 100);
		animator.SetFloat("Speed", speed);
	}
}
