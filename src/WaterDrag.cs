/*
 * Raises the Rigidbody's drag while any child FloatPoint2 reports being underwater, and takes the
 * same amount back once none do. Only the added amount is stored, so changes to drag made by other
 * code in the meantime survive removal.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody))]
public class WaterDrag : MonoBehaviour 
{
	public float waterDragScalar = 5;
	public float waterDragAddition = 0;

	FloatPoint2[] floatpoints;
	bool _dragApplied = false;
	float _dragAmountAdded = 0;

	void Start () 
	{
		floatpoints = GetComponentsInChildren<FloatPoint2>();
	}

	void FixedUpdate () 
	{
		// One submerged point is enough, so the loop stops at the first one found.
		foreach(FloatPoint2 f in floatpoints)
		{
			if(f.isUnderwater)
			{
				ApplyDrag();
				return;
			}
		}

		RemoveDrag();
	}

	void ApplyDrag()
	{
		// The flag stops drag from compounding on each physics step while the body stays in the
		// water.
		if(_dragApplied)
		{
			return;
		}

		print("Applying drag");
		float currentDrag = GetComponent<Rigidbody>().drag;
		// With drag 1, scalar 5 and addition 0, drag becomes 5, and 4 is recorded for later
		// removal.
		float totalDrag = currentDrag * waterDragScalar + waterDragAddition;
		_dragAmountAdded = totalDrag - currentDrag;

		GetComponent<Rigidbody>().drag = totalDrag;

		_dragApplied = true;
	}

	void RemoveDrag()
	{		
		if(!_dragApplied)
		{
			return;
		}

        print("removing drag");
		GetComponent<Rigidbody>().drag -= _dragAmountAdded;
		_dragApplied = false;
	}
}
