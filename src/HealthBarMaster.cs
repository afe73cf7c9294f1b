/*
 * Shows one shared health bar over the unit last passed to ShowHealthBar, for displayTime seconds.
 * ShowHealthBar writes the static state, and a coroutine started in Start reads it every frame.
 * The coroutine hides the texture after the end time or when the target is behind the camera;
 * otherwise it places the texture at the target's viewport point and sets it from the health
 * fraction. ShowHealthBar reads the static instance, so Start must have run first.
 */
using UnityEngine;
using System.Collections;

public class HealthBarMaster : GUITexturePercentageChanger
{
	private Camera _mainCamera;
	private Transform _guiTextureTransform;
	private static HealthBarMaster _instance;
	
	public float displayTime;
	private static UnitStats _lastHit;
	private static float _endTime;
	private static Transform _positionTransform;
	
	public static void ShowHealthBar(UnitStats unitStats, Transform positionTransform)
	{
		_positionTransform = positionTransform;
		_lastHit = unitStats;
		_endTime = Time.time + _instance.displayTime;
		_instance.GetComponent<GUITexture>().enabled = true;
	}
	
	private void Start()
	{
		_instance = this;
		_mainCamera = Camera.main;
		if(GetComponent<GUITexture>())
		{
			_guiTextureTransform = GetComponent<GUITexture>().transform;
			GetComponent<GUITexture>().enabled = false;
			StartCoroutine(UpdateCoroutine());
		}
		else
			Debug.LogError(name + ": need reference to GUITexture");
	}
	
	private IEnumerator UpdateCoroutine()
	{
		while(true)
		{
			if(Time.time > _endTime)
				GetComponent<GUITexture>().enabled = false;
			else if(_positionTransform)
			{
				Vector3 screenPos = _mainCamera.WorldToViewportPoint(_positionTransform.position);
				// Viewport z is the depth in front of the camera, so zero or less means the target
				// is behind it.
				if(screenPos.z > 0)
				{
					GetComponent<GUITexture>().enabled = true;
					_guiTextureTransform.localPosition = screenPos;
					// For example, Health 30 and MaxHealth 120 give 0.25.
					float percentage = _lastHit.GetStat(UnitStat.Health) / _lastHit.GetStat(UnitStat.MaxHealth);
					SetTexture(percentage);
				}
				else
					GetComponent<GUITexture>().enabled = false;
			}
			yield return null;
		}
	}
}
