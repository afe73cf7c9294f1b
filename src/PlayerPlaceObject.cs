/*
 * Lets the player place an object by aiming the camera. StartPlacement spawns a preview of the
 * reference model and starts a coroutine that raycasts each frame, checks conditions, moves and
 * orients the preview, and swaps its shaders to show whether the spot is valid. Input comes
 * through an InputContext that is added only while placing. Place re-checks the last recorded hit,
 * stops placement, spawns the object, runs success actions, calls OnPlaced and raises
 * objectPlacedEvent. A static field lets only one script place at a time. Subclasses override
 * raycasting, spawning and the placement hooks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerPlaceObject : Conditional {

	public enum OrientationDirection { Forward, Up }
	public enum OrientationDirectionType { Transform, Normal }

	protected bool debugPrint;

	public event System.Action<GameObject> objectPlacedEvent;

	/// <summary>
	/// Range of the camera raycast in GetIntersect.
	/// </summary>
	public float maxDistance = 50;
	public GameObject prefab;
	public GameObject referenceModel;
	public GameObject startPlacementActions;
	public GameObject successActions;
	public GameObject failureActions;
	/// <summary>
	/// Added to every preview position in world space.
	/// </summary>
	public Vector3 offset = Vector3.zero;

	/// <summary>
	/// When set, placement still succeeds and runs actions and events, but placedObject is null.
	/// </summary>
	public bool dontSpawnPrefab;

	/// <summary>
	/// The orientation settings are read only in OnPreviewValid.
	/// </summary>
	public bool autoOrientToSurface;
	public OrientationDirection orientationDirection;
	public OrientationDirectionType orientationDirectionType;

	public bool rotatable = true;
	public bool removeFromInventoryOnPlace = true;

	bool _placing = false;
	protected Transform _refTransform;
	Renderer[] _refRenderers;
	Shader _transparentShader;
	Shader _diffuseShader;
	/// <summary>
	/// The last spawned object. It outlives StopPlacement, and PlayerPlaceBoat destroys it before
	/// the next spawn.
	/// </summary>
	protected GameObject _placedObject;
	/// <summary>
	/// Degrees added per frame while a rotate input is held.
	/// </summary>
	readonly float _rotateSpeed = 2;
	/// <summary>
	/// Accumulated yaw. Auto-orientation overwrites the preview rotation every frame, so this
	/// offset is applied again on each frame.
	/// </summary>
	float _rotationOffset = 0;
	/// <summary>
	/// Set by both OnPreviewValid and OnPreviewInvalid. Its default point of zero makes Place fail
	/// until a hit has been recorded.
	/// </summary>
	protected RaycastHit _lastSuccessfulRaycast = new RaycastHit();
	public Vector3 _lastRaycastRelativePos = Vector3.zero;
	//the condition need to be in the details pages of the reference model
	Condition[] _refModelConditions;
	//set to true if you want it to remember the last valid position when placement casting doesn't find anything 
	public bool rememberLastValidPosition = false;

	/// <summary>
	/// Created in Start, and added to SaltInputManager only while placing.
	/// </summary>
	InputContext _inputContext;

	/// <summary>
	/// Set to -1, 0 or 1 by the rotate inputs, and applied once per frame by the coroutine.
	/// </summary>
	float _rotateAxis = 0;

	/// <summary>
	/// The script that is placing now; StartPlacement stops it before taking over.
	/// </summary>
	static PlayerPlaceObject _currentPlacementScript = null;

	protected override void OnDestroy() {
		base.OnDestroy();
		// Removes the context in case the object is destroyed while placing.
		SaltInputManager.instance.RemoveContext(_inputContext);
	}
	
	bool placing {
		get {
			return _placing;
		}
		set {
			_placing = value;
		}
	}

	public GameObject placedObject {
		get {
			return _placedObject;
		}
	}

	virtual protected GameObject GetReferenceModel() {
		return referenceModel;
	}

	virtual protected GameObject GetSpawnedObject(Vector3 position, Quaternion rotation) {
		return Instantiate(prefab, position, rotation) as GameObject;
	}

	virtual protected void BeforePlaced(RelativePosition rp) { }
	/// <summary>
	/// The effects are skipped when newGO is null, for example with dontSpawnPrefab, but the
	/// inventory is still decremented.
	/// </summary>
	virtual protected void OnPlaced(GameObject newGO, RelativePosition rp) {
		if(removeFromInventoryOnPlace) {
			//Decrement inventory
			Item thisItem = gameObject.GetComponent<Item>();
			if(thisItem) {
				thisItem.ModifyStackSize(-1);
			}
		}

		if(newGO) {
			PlayerPlaceObjectMaster.SpawnPlacementParticles(newGO.transform.position);
			PlayerPlaceObjectMaster.PlayPlacementSound(newGO.transform.position);
		}
	}
	
	protected override void Start() {
		base.Start();
		// The preview switches between these two shaders: Diffuse when the spot is valid, Additive
		// when it is not.
		_transparentShader = Shader.Find("Particles/Additive");
		_diffuseShader = Shader.Find("Diffuse");

		// Handlers are registered once here. Fire1 and Jump place, Fire2 and Cancel stop, and four
		// inputs rotate.
		_inputContext = gameObject.AddComponent<InputContext>();
		_inputContext.Register(InputName.Fire1, OnPlaceButtonPressed);
		_inputContext.Register(InputName.Fire2, OnStopPlacementButtonPressed);
		_inputContext.Register(InputName.RotateLeft, OnRotateButtonPressed);
		_inputContext.Register(InputName.RotateRight, OnRotateButtonPressed);
		_inputContext.Register(InputName.Fire1Axis, OnRotateButtonPressed);
		_inputContext.Register(InputName.Fire2Axis, OnRotateButtonPressed);
		_inputContext.Register(InputName.Jump, OnPlaceButtonPressed);
		_inputContext.Register(InputName.Cancel, OnStopPlacementButtonPressed);
	}
	
	public void StartPlacement() {

		// A second call while already placing is ignored.
		if(placing) { return; }
		placing = true;

		if(_currentPlacementScript != null) {
			_currentPlacementScript.StopPlacement();
		}

		PlayerWorldInteraction.NotifyOfLongInteraction();

		HelpText.instance.AddHelpText("ObjectPlacementHelpText", "Left-click to place, Right-click to cancel, Q and E to rotate");

		_currentPlacementScript = this;
		UIMaster.instance.HideAllRegisteredElements();

		// The preview starts at the origin facing the player. It is moved to layer 2, Unity's
		// built-in Ignore Raycast layer; only the root object's layer changes.
		GameObject noCollidingReferenceObject = Instantiate(GetReferenceModel(), Vector3.zero, Framework.playerTransform.rotation) as GameObject;
		noCollidingReferenceObject.layer = 2;
		_refTransform = noCollidingReferenceObject.transform;
		_refRenderers = noCollidingReferenceObject.GetComponentsInChildren<Renderer>();
		// Conditions are read only from the preview's root object.
		_refModelConditions = noCollidingReferenceObject.GetComponents<Condition>();
		StartCoroutine(ProjectCoroutine());

		SaltInputManager.instance.AddContext(_inputContext);

		if(startPlacementActions) {
			startPlacementActions.RunActions();
		}
	}
	
	public void StopPlacement() {
		StopAllCoroutines();
		if(_refTransform) {
			Destroy(_refTransform.gameObject);
		}

		SaltInputManager.instance.RemoveContext(_inputContext);

		placing = false;
		if(_currentPlacementScript == this) {
			_currentPlacementScript = null;
		}
		HelpText.instance.RemoveHelpText("ObjectPlacementHelpText");

		_refModelConditions = null;
	}

	/// <summary>
	/// If the ray hits now, the preview snaps to the hit point. If it misses, placement fails,
	/// unless rememberLastValidPosition lets it fall back to the last recorded hit.
	/// </summary>
	public bool Place() {
		RaycastHit hit;
		if(GetIntersect(out hit)) {
			PositionPreview(hit.point);
		}
		else {
			if(!rememberLastValidPosition) {
				if(failureActions) {
					failureActions.RunActions();
				}
				return false;
			}
		}

		if(_lastSuccessfulRaycast.point != Vector3.zero) {

			// Conditions are checked against the recorded hit, which the coroutine updates each
			// frame.
			if(CheckConditions(_lastSuccessfulRaycast)) {
				// The pose is copied before StopPlacement destroys the preview.
				Vector3 spawnPosition = _refTransform.position;
				Quaternion spawnRotation = _refTransform.rotation;

				RelativePosition rp = new RelativePosition(_lastSuccessfulRaycast.transform, spawnPosition, spawnRotation);

				StopPlacement();

				// Runs while _placedObject still holds the previous spawn.
				BeforePlaced(rp);

				if(!dontSpawnPrefab) {
					_placedObject = GetSpawnedObject(spawnPosition, spawnRotation);
				}
				else {
					_placedObject = null;
				}

				//certain placement actions
				if(successActions) {
					successActions.RunActions();
				}

				OnPlaced(_placedObject, rp);

				//generic placed event
				if(objectPlacedEvent != null) {
					objectPlacedEvent(_placedObject);
				}

				debugPrint = false;
				return true;
			}
		}

		if(failureActions) {
			failureActions.RunActions();
		}
		return false;
	}

	/// <summary>
	/// Called once per frame while a rotate input is held, so the preview turns 2 degrees each
	/// frame. The offset grows even without a preview.
	/// </summary>
	void OnRotate(float axis) {
		if(rotatable) {
			
			if(_refTransform) {
				_refTransform.Rotate(new Vector3(0, axis * _rotateSpeed, 0));
			}
			
			_rotationOffset += axis * _rotateSpeed;
		}
	}

	void OnPlaceButtonPressed(InputData data) {
		if(data.pressType == InputPressType.Pressed) {
			Place();
		}
	}

	void OnStopPlacementButtonPressed(InputData data) {
		if(data.pressType == InputPressType.Pressed) {
			StopPlacement();
		}
	}

	/// <summary>
	/// Fire1Axis gives +1; Fire2Axis and any other input give -1. On release, the axis is cleared
	/// only if the opposite input is not held. For example, press RotateLeft, then RotateRight,
	/// then release RotateRight: the axis stays at 1.
	/// </summary>
	void OnRotateButtonPressed(InputData data) {
		InputName name = data.command.inputName;
		if(data.pressType == InputPressType.Pressed) {
			if(name == InputName.RotateLeft) {
				_rotateAxis = -1f;
			} else if(name == InputName.RotateRight) {
				_rotateAxis = 1f;
			} else if(name == InputName.Fire1Axis) {
				_rotateAxis = 1f;
			} else {
				_rotateAxis = -1f;
			}
		}
		else if(data.pressType == InputPressType.Released) {
			if((name == InputName.RotateRight && !SaltInputManager.instance.GetButton(InputName.RotateLeft)) ||
				(name == InputName.RotateLeft && !SaltInputManager.instance.GetButton(InputName.RotateRight)) ||
				(name == InputName.Fire1Axis && !SaltInputManager.instance.GetButton(InputName.Fire2Axis)) ||
				(name == InputName.Fire2Axis && !SaltInputManager.instance.GetButton(InputName.Fire1Axis))) {
				_rotateAxis = 0;
			}
		}
	}
	
	/// <summary>
	/// Runs until StopPlacement clears placing or stops the coroutine. Rotation applies only on
	/// frames where the ray hits.
	/// </summary>
	IEnumerator ProjectCoroutine () {
		while (placing) {

			//get the closest raycast
			RaycastHit hit;
			if(GetIntersect(out hit)) {

				bool valid = CheckConditions(hit);
				
				if(valid) {
					OnPreviewValid(hit);
				}
				else {
					OnPreviewInvalid(hit);
				}
				
				if(_rotateAxis != 0f) {
					OnRotate(_rotateAxis);
				}
			}
			else {
				if(!rememberLastValidPosition) {
					// On a miss the preview is hidden, unless the last valid position is being
					// remembered.
					SetReferenceModelRenderState(false);
				}
			}
			
			yield return null;
		}
	}

	protected virtual void PositionPreviewRelative(Vector3 relativePoint, Transform parent) {
		_refTransform.position = parent.InverseTransformPoint(relativePoint) + offset;
	}

	virtual protected void PositionPreview(Vector3 intersectPoint) {
		_refTransform.position = intersectPoint + offset;
	}

	virtual protected void OnPreviewValid(RaycastHit hit) {
		_lastSuccessfulRaycast = hit;
		if(hit.transform) {
			_lastRaycastRelativePos = hit.transform.TransformPoint(hit.point);
		}

		PositionPreview(hit.point);

		if(autoOrientToSurface) {
			// Forward: both branches point the preview's forward along the surface normal, keep
			// its up toward the hit object's up, then spin it about the normal by the offset.
			if(orientationDirection == OrientationDirection.Forward) {
				if(orientationDirectionType == OrientationDirectionType.Normal) {
					_refTransform.rotation = Quaternion.LookRotation(hit.normal, hit.transform.up);
					_refTransform.Rotate(hit.normal, _rotationOffset, Space.World);
				}
				else {
					_refTransform.rotation = Quaternion.LookRotation(hit.normal, hit.transform.up);
					_refTransform.Rotate(hit.normal, _rotationOffset, Space.World);
				}
			}
			else {
				if(orientationDirectionType == OrientationDirectionType.Transform) {
					// Up with Transform: copies the hit object's rotation, then adds the yaw about
					// local up.
					_refTransform.rotation = hit.transform.rotation * Quaternion.AngleAxis(_rotationOffset, Vector3.up);
				}
				else {
					Vector3 n = hit.normal;
					Quaternion rot = Quaternion.LookRotation(n, hit.normal);
					// Turning 90 degrees about local X swings local up onto the normal; the yaw is
					// then applied about that up.
					rot = rot * Quaternion.AngleAxis(90, Vector3.right);
					rot = rot * Quaternion.AngleAxis(_rotationOffset, Vector3.up);
					_refTransform.rotation = rot;
				}
			}
		}
		
		// When autoOrientToSurface is off, the rotation is left alone, so only OnRotate's direct
		// turns show.
		SetDiffuse();
	}
	
	virtual protected void OnPreviewInvalid(RaycastHit hit) {
			// The hit is still recorded, so a click after an invalid hit re-checks that hit and
			// normally fails.
			_lastSuccessfulRaycast = hit;
			PositionPreview(hit.point);

		SetTransparent();
	}
	
	virtual protected bool GetIntersect(out RaycastHit hit) {
		
		Camera cam = Framework.mainCamera;
		
		int layerMask = LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer);
		// Casts from the main camera straight along its forward, the centre of the view.
		if(Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, maxDistance, layerMask)) {
			return true;
		}
		return false;
	}
	
	protected override bool CheckInternalConditions(object o) {
		// Every preview condition must pass on the given object; with no conditions, the check
		// passes.
		foreach(Condition condition in _refModelConditions) {
			if(!condition.CheckCondition(o)) {
				return false;
			}
		}
		
		return true;
	}

	void TurnColor(Color c) {
		foreach(Renderer r in _refRenderers) {
			r.material.color = c;
		}
	}

	void SetTransparent() {
		foreach(Renderer r in _refRenderers) {
			r.enabled = true;
			// Renderer.materials returns per-renderer material instances, so the shader swaps
			// touch only the preview.
			foreach(Material m in r.materials) {
				m.shader = _transparentShader;
			}
		}
	}

	void SetDiffuse() {
		foreach(Renderer r in _refRenderers) {
			r.enabled = true;
			foreach(Material m in r.materials) {
				m.shader = _diffuseShader;
			}
		}
	}

	void SetReferenceModelRenderState(bool newState) {
		foreach(Renderer r in _refRenderers) {
			r.enabled = newState;
		}
	}
}
