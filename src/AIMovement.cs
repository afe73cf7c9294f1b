/*
 * Steers a CharacterController-driven unit toward a target point. MoveTo stores the target, and
 * each frame Update turns the unit toward it and moves it forward until it is within reach, then
 * stops and calls the optional callback. The target is also kept in virtual space, so a world
 * shift can recompute it. Animator Speed follows starts, stops and speed changes, and all updating
 * halts once the GameUnit is dead.
 */
using UnityEngine;
using System;
using System.Collections;

[RequireComponent(typeof(GameUnit))]
public class AIMovement : MonoBehaviour
{
	public float footstepSpeed = 0.50f; // time between footstep sounds

	public float turnSpeed = 15.0f; // degrees per second the AI unit rotates.
	public float jumpSpeed = 20.0f;

	public float reach = 1.0f;

	private float walkSpeed = 1.5f;
	
	public Vector3 _velocityMod = Vector3.zero;
	
	public AudioClip footstepSound;

	public Animator animator;

	private CharacterController _characterController;
	
	public MovementType moveType = MovementType.Walk;

	/// Movement modifiers
	public float initialMoveSpeed = 6.0f;
	
	private Vector3 _moveVector = Vector3.zero;
	private float _moveSpeed = 3.0f;

	private Vector3 _gravity = new Vector3(0.0f, 9.8f, 0.0f);

	/// Navigation
	private Vector3 _targetPos;
	
	private Vector3 _lookPos;
	
	private Action _callback;

	private bool _moving;

	private Vector3 _lastTargetVirtualPos;

	private GameUnit gameUnit;
	
	public void MoveTo( Vector3 position ) {
		_lastTargetVirtualPos = position;
		// The virtual position is kept so OnWorldShift can rebuild the world-space target after a
		// reposition.
		position = VirtualPosition.VirtualToWorld(position);

		_targetPos = position;
		_lookPos = _targetPos;

		// set animation
		if (! _moving) { 
			if (animator != null) {
				if (moveType == MovementType.Run) {
					animator.SetFloat("Speed", moveSpeed);
				} else {
					animator.SetFloat("Speed", walkSpeed);
				}
			}
		}

		_moving = true;
	}
	
	public void MoveTo( Vector3 position, Action callback ) {
		_callback = callback;
		MoveTo( position );
	}
	
	public void TurnTowards(Vector3 position) {
		_lookPos = position;
		
		if (_moving == true) {
			StopMoving();
		}
	}
	
	public void StopMoving() {
		_moving = false;
		
		// set animation
		if (animator != null) {
			animator.SetFloat("Speed", 0.0f);
		}
		
		_targetPos = Vector3.zero;
	}

	public void Disable() {
	}
	
	// unity messages
	void Awake() {
		gameUnit = GetComponent<GameUnit>();
	}
	
	void Start() {
		animator = transform.GetComponentInChildrenRecursively<Animator>();
		
		moveSpeed = initialMoveSpeed;
		
		// try to get character controller
		_characterController = GetComponent<CharacterController>();
		if ( _characterController == null ) {
			// With the component disabled, Update never runs and the unit cannot move.
			enabled = false;
			Debug.LogError (name + " needs character controller", this);
		}
		
		StartCoroutine( FootstepCoroutine() );

		// The subscription is removed in OnDestroy, so the singleton does not keep calling into a
		// destroyed unit.
		VirtualPosition.instance.postRepositionEvent += OnWorldShift;
	}
	
	void Update ()
	{
		if(gameUnit.isDead == false)
		{
			//move
			UpdateMovement();
			
			//turn
			UpdateTurning();
		}
	}

	void OnDestroy() {
		VirtualPosition.instance.postRepositionEvent -= OnWorldShift;
	}

	void UpdateMovement() {
		if ( !_moving || !_characterController || !_characterController.enabled ) { return; }
		
		// move to target position
		if ( !IsTargetInRange() ) {
			float speed = 0;
			if (moveType == MovementType.Walk) {
				speed = walkSpeed;
			} else {
				speed = moveSpeed;
			}
			// Motion is always along transform.forward, so the unit reaches the target only
			// because DeltaTurn points it there. For example, running at 6 with a delta time of
			// 0.02 moves it 0.12 forward and 0.196 down each frame.
			_moveVector = transform.forward * speed - _gravity;
			_characterController.Move( _moveVector * Time.deltaTime );
		}
		else { // if target is in range
			StopMoving();
			
			if ( _callback != null ) {
				_callback();
			}
		}
	}

	void UpdateTurning() {
		// Vector3.zero means "no look target", so a look point exactly at the world origin is
		// never turned toward.
		if (_lookPos != Vector3.zero) {
			DeltaTurn(_lookPos);
		}
	}

	// rotates towards look position
	private void DeltaTurn(Vector3 targetPosition) {
		Vector3 direction = targetPosition - transform.position;
		Vector3 targetRotation = Quaternion.LookRotation ( direction ).eulerAngles;
		// Pitch and roll are zeroed so the unit only yaws, even when the target is above or below
		// it.
		targetRotation.x = 0; targetRotation.z = 0;
		// At turnSpeed 15 and a delta time of 0.02, each frame covers 30% of the remaining angle,
		// so turning eases out.
		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.Euler( targetRotation ), Time.deltaTime * turnSpeed );
	}
	
	// Target/destination stuff
	bool IsTargetInRange() {
		if ( transform.TargetWithinXZRadius( _targetPos, reach ) )
			return true;
		return false;
	}
	
	void OnWorldShift()
	{
		if(_moving == true)
		{
			// This runs only while moving; a look point set by TurnTowards is not shifted.
			Vector3 targetePos = VirtualPosition.VirtualToWorld(_lastTargetVirtualPos);
			
			_targetPos = targetePos;
			_lookPos = targetePos;
		}
	}
	
	IEnumerator FootstepCoroutine() {
		Vector3 lastPos = transform.position;
		if (footstepSound != null) {
			while ( true ) {
				// check distance between last pos
				if ( ( transform.position - lastPos ).sqrMagnitude > 1.0f ) {
					GetComponent<AudioSource>().PlayOneShot(footstepSound);
				}
				
				lastPos = transform.position;
				yield return new WaitForSeconds( footstepSpeed );
			}
		}
	}

	/* Getters and Setters */
	public float moveSpeed {
		get   {
			return _moveSpeed;
		}
		set {
			if(_moving && animator != null)
				animator.SetFloat ("Speed", value);

			float moveSpeedRandomness = 0.3f;
			// Jitter of ±0.3 gives an initial speed of 6 a value between 5.7 and 6.3. The animator
			// receives the unjittered value.
			_moveSpeed = value + UnityEngine.Random.Range (-moveSpeedRandomness, moveSpeedRandomness);
		}
	}

	public bool isMoving {
		get {
			return _moving;
		}
	}
}
