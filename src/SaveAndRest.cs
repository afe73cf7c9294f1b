/*
 * Opens the rest UI on interaction and wires its buttons. It then watches the player's distance. A
 * button press fast-forwards time through the wait master, locking the mouse and player control
 * until the wait ends. isInteractable blocks new interactions from rest start until OnRestEnd; the
 * base helpers set it, so overrides that skip base leave it stuck.
 */
using System.Collections;
using UnityEngine;

public class SaveAndRest : InteractionReceiver {

	public int hoursToRest = 5;
	public float restSpeed = 10f;
	public int maxRestHours = 12;
	public int defaultRestHours = 5;
	public float maxDistanceAway = 5f;
	private bool isInteractable = true;
	private bool isCheckingDistance;
	private CharacterMotor characterMotor;

	public override void OnInteract ()
	{
		if (!isInteractable) {
			return;
		}
		// Before noon the rest-until button waits until 12:00; from noon on it waits until
		// midnight.
		RestInspectionUI.instance.restUntilButtonLabel = TimeMaster.GetTime().getHour() < 12 ? "Rest Until Sunset" : "Rest Until Sunrise";
		RestInspectionUI.instance.restUntilButtonPressedEvent = OnSunsetButtonPressed;
		RestInspectionUI.instance.restButtonPressedEvent = OnRestButtonPressed;
		RestInspectionUI.instance.countScript.max = maxRestHours;
		RestInspectionUI.instance.countScript.val = defaultRestHours;
		RestInspectionUI.instance.Show();
		StartCoroutine("CheckDistance");
		OnInteractHelper();
	}

	public virtual void OnInteractHelper ()
	{
		return;
	}

	public virtual void OnRestButtonPressedHelper ()
	{
		isInteractable = false;
	}

	public virtual void OnSaveButtonPressedHelper ()
	{
		return;
	}

	public virtual void OnRestEndHelper ()
	{
		isInteractable = true;
	}

	protected override void Start ()
	{
		base.Start();
		characterMotor = Player.playerMovement.motor;
	}

	private void OnSunsetButtonPressed ()
	{
		// OnRestEnd removes itself, so each rest subscribes exactly once.
		TimeMaster.instance.waitMaster.waitEnd += OnRestEnd;
		double waitAmount;
		// Seconds since midnight: 9:30:00 gives 34200.
		double timeInSeconds = TimeMaster.GetTime().getSecond() + TimeMaster.GetTime().getMinute() * 60.0 + TimeMaster.GetTime().getHour() * 60.0 * 60.0;
		if (TimeMaster.GetTime().getHour() < 12) {
			// Seconds until noon: 43200 - 34200 = 9000.
			waitAmount = 12.0 * 60.0 * 60.0 - timeInSeconds;
		}
		else {
			// Seconds until midnight, 86400 minus the current time.
			waitAmount = 24.0 * 60.0 * 60.0 - timeInSeconds;
		}
		// Whole hours for the end message: 9000 / 3600 = 2.5 truncates to 2.
		hoursToRest = (int) (waitAmount / 60 / 60);
		TimeMaster.instance.waitMaster.Wait(new TimeObject(waitAmount), restSpeed);
		MouseMaster.LockMouse();
		characterMotor.canControl = false;
		OnRestButtonPressedHelper();
	}

	private void OnRestButtonPressed (int hours) {
		hoursToRest = hours;
		TimeMaster.instance.waitMaster.waitEnd += OnRestEnd;
		TimeMaster.instance.waitMaster.Wait(new TimeObject(0, 0, hoursToRest, 0, 0), restSpeed);
		MouseMaster.LockMouse();
		characterMotor.canControl = false;
		OnRestButtonPressedHelper();
	}

	private void OnRestEnd ()
	{
		TimeMaster.instance.waitMaster.waitEnd -= OnRestEnd;
		characterMotor.canControl = true;
		GUIMaster.ShowInfoText(hoursToRest.ToString() + " hours later...");
		OnRestEndHelper();
	}

	private IEnumerator CheckDistance ()
	{
		isCheckingDistance = true;
		GameObject player = GameObject.Find("SaltPlayer");
		// Ends once the mouse is locked, by closing the UI or starting a rest, or once the player
		// moves beyond maxDistanceAway; in that case it locks the mouse itself.
		while (isCheckingDistance) {
			if (MouseMaster.isMouseLocked) {
				isCheckingDistance = false;
				yield break;
			}
			if (Vector3.Distance(player.transform.position, transform.position) > maxDistanceAway) {
				MouseMaster.LockMouse();
				isCheckingDistance = false;
			}
			yield return null;
		}
	}
}
