/*
 * Stores a position passed in by a caller in an inspector-visible field.
 */
using UnityEngine;

public class NotePositionTest : MonoBehaviour 
{
	public Vector3 intendedPosition;

	public void NotePosition(Vector3 intendedPos)
	{
		intendedPosition = intendedPos;
	}
}
