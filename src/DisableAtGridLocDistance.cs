/*
 * Turns a chosen set of components, GameObjects and rigidbodies on or off, depending on the grid
 * distance between this object and the player. Start subscribes to IslandPlacement's grid-change
 * event and runs the check once right away, and OnDestroy unsubscribes.
 */
using UnityEngine;

public class DisableAtGridLocDistance : MonoBehaviour
{
	public MonoBehaviour[] components;
	public GameObject[] gameObjects;
	public Rigidbody[] rigidbodies;

	bool _isActive = true;

	/// <summary>
	/// Cells at a Distance of 1 or less keep the object active; anything farther disables it.
	/// </summary>
	float minDistance = 1f;

    public event System.Action beforeEnable;

    protected virtual void Start()
    {
		IslandPlacement.instance.playerGridLocChangedEvent += OnPlayerGridlocChanged;

		OnPlayerGridlocChanged();
    }

	void OnPlayerGridlocChanged()
	{
		GridPosition loc = IslandPlacement.instance.WorldToGrid(transform.GetVirtualPosition());

		GridPosition playerLoc = IslandPlacement.instance.GetPlayerGridLoc();

		float dist = loc.Distance(playerLoc);

		if (dist > minDistance)
		{
			SetActive(false);
		}
		else
		{
			SetActive(true);
		}
	}

	void SetActive (bool state)
	{
        // _isActive starts true, so an in-range object changes nothing on the first check and
        // beforeEnable fires only on real transitions.
        if (state == _isActive)
        {
            return;
        }

        if (beforeEnable != null)
        {
            // Despite its name, beforeEnable also fires before disabling, ahead of any changes.
            beforeEnable();
        }

		foreach (MonoBehaviour comp in components)
		{
			comp.enabled = state;
		}

		foreach (GameObject obj in gameObjects)
		{
			obj.SetActive(state);
		}
		foreach (Rigidbody rb in rigidbodies)
		{
			// Out-of-range rigidbodies are made kinematic, which freezes them instead of removing
			// them.
			rb.isKinematic = !state;
		}

		_isActive = state;
	}

	void OnDestroy()
	{
		if (IslandPlacement.instance)
		{
			IslandPlacement.instance.playerGridLocChangedEvent -= OnPlayerGridlocChanged;
		}
	}
}
