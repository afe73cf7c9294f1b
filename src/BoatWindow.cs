/*
 * Keeps an item container reference and exposes the most recently awakened instance through a
 * static field.
 */
using UnityEngine;

public class BoatWindow : MonoBehaviour
{
	public static BoatWindow instance;

	public ItemContainer itemContainer;

	public BoatWindow ()
	{
	}

	// Use this for initialization
	void Awake ()
	{
		// Each Awake overwrites the static field, so with several instances the last one to wake
		// wins.
		instance = this;
	}
}
