/*
 * Declares an empty MonoBehaviour with only an empty constructor.
 */
using UnityEngine;

public class SavedGame : MonoBehaviour {

	public SavedGame()
	{
		
	}
}
