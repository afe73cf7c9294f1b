/*
 * Each frame, tests a point offset below the camera for being underwater and switches the audio,
 * fog and underwaterSphere renderer to match. SetUnderWaterState acts only on a change of state,
 * and because _isUnderwater is static that state is shared by every instance.
 */
using UnityEngine;

public class UnderwaterCamera : MonoBehaviour
{
	public float offset = 0.2f;
	public float fogDensity = 1f;
	public float fogStartDistance;
	public Renderer underwaterSphere;

	private static bool _isUnderwater = false;
	private bool _cameraMuted = false;

	void Update()
	{
		if (cameraMuted)
			return;

		if (OceanMaster.IsLocUnderwater(transform.position + new Vector3(0,-offset,0)))
		{
			SetUnderWaterState(true);
		}
		else
		{
			SetUnderWaterState(false);
		}
	}

	private void SetUnderWaterState(bool newState)
	{
		if (_isUnderwater == newState)
			return;

		if ( newState )
		{
			GetComponent<AudioSource>().Play();
			FogMaster.instance.SetFog(fogDensity, fogStartDistance);
			underwaterSphere.enabled = true;
		}
		else
		{
			GetComponent<AudioSource>().Stop();
			FogMaster.instance.SetDefault();
			underwaterSphere.enabled = false;
		}

		_isUnderwater = newState;
	}

	public bool isUnderwater { get { return _isUnderwater; } }
	public bool cameraMuted 
	{ 
		get 
		{ 
			return _cameraMuted; 
		}
		set
		{
			// Muting forces the above-water state, and Update then skips its check until the
			// camera is unmuted.
			_cameraMuted = value;
			if ( cameraMuted )
				SetUnderWaterState (false);
		}
	}
}
