/*
 * Lets the player interact with a boat. A capsized boat is turned upright, a player swimming in
 * the water is moved aboard, and a player standing elsewhere either pushes the boat or boards it,
 * depending on what they stand on. Start subscribes InteractionEventHander to the
 * WorldInteractable, so that method chooses the action on every interaction. _isFlipping is set
 * for as long as FlipCoroutine runs, so interacting again mid-flip does not start a second flip.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(WorldInteractable))]
public class BoatInteractionModel : MonoBehaviour
{
	public Transform teleportLoc;

	public float pushForce = 500f;

	float flipSpeed = 2f;

	private bool _isFlipping;

	public void PushBoat()
	{
		Transform playerTransform = Framework.playerTransform;

		Rigidbody rb = transform.GetComponentInAncestors<Rigidbody>();

		if (rb)
		{
			// The push runs along the camera's forward direction and is applied at the player's
			// position, so pushing off-centre also turns the boat.
			rb.AddForceAtPosition(Framework.mainCamera.transform.forward * pushForce, playerTransform.position);
		}
	}

	public void BoardBoat()
	{
		CharacterController playerCC = Player.instance.GetComponent<CharacterController>();

		playerCC.detectCollisions = false;

		Player.instance.transform.position = teleportLoc.position;
	}

	public void InteractionEventHander()
	{
		Transform rootTransform = transform.GetComponentInAncestors<Transform>();

		// A negative up.y means the boat's up axis points below horizontal (capsized), and
		// flipping then replaces every other action.
		if (transform.up.y < 0f)
		{
			Rigidbody rb = transform.GetComponentInAncestors<Rigidbody>();

			if (rb && !_isFlipping)
			{
				StartCoroutine(FlipCoroutine(rb));
			}

			return;
		}

		PlayerSwim playerSwim = Framework.playerTransform.GetComponent<PlayerSwim>();

		if (playerSwim && playerSwim.inWater)
		{
			if (teleportLoc)
			{
				BoardBoat();
			}
		}
		else
		{
			Transform floor = Framework.playerMovement.floorTransform;

			// If the floor is an ancestor of this object, the player is standing on the boat
			// itself and nothing happens.
			if (floor != null && !transform.HasAncestor(floor))
			{
				Terrain floorTerrain = floor.gameObject.GetComponent<Terrain>();

				// Terrain underfoot means the player is on shore beside the boat, so it is pushed;
				// any other floor boards.
				if (floorTerrain)
				{
					PushBoat();
				}
				else if (teleportLoc)
				{
					BoardBoat();
				}
			}
		}
	}

	protected virtual void Start()
	{
		WorldInteractable interactable = GetComponent<WorldInteractable>();

		interactable.interactEvent += InteractionEventHander;
	}

	IEnumerator FlipCoroutine(Rigidbody rigid)
	{
		_isFlipping = true;

		// The body is kinematic during the scripted rotation so physics doesn't fight it, and it
		// is restored afterwards.
		rigid.isKinematic = true;

		Transform targetTransform = rigid.transform;

		Quaternion initialRot = targetTransform.rotation;
		// LookRotation(Vector3.forward) is the identity, so the boat ends upright and facing world
		// forward.
		Quaternion targetRot = Quaternion.LookRotation(Vector3.forward);

		for (float t = 0f; t < 1f; )
		{
			// With flipSpeed 2 the flip takes about half a second; Slerp clamps t, so overshooting
			// 1 lands exactly on targetRot.
			t += Time.deltaTime * flipSpeed;

			targetTransform.rotation = Quaternion.Slerp(initialRot, targetRot, t);

			yield return new WaitForFixedUpdate();
		}

		rigid.isKinematic = false;

		_isFlipping = false;
	}
}
