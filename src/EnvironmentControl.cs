/*
 * Drives scene-wide lighting once per frame from the sun and from the celestial bodies that are
 * registered. Bodies add and remove themselves through registerCB and unregisterCB. LateUpdate
 * samples the sun's angle once and feeds it to the fog and tonemapping steps, while ambient light
 * sums all registered bodies. Other components reach it through the static instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

public class EnvironmentControl : MonoBehaviour {

	public Sun sun;
	public Sun moon;
	public StarController starController;

	public float nightVisionModifier;

	private float _ambientLightPower;
	public float ambientLightPower {get{return _ambientLightPower;} set{_ambientLightPower = value;}}

	public float ambientLightPercentage { get {Debug.LogError("maxAmbientLight no longer exists!");return 0;}}


	public Color dayFogColor = new Color(1,1,1,1);
	public Color nightFogColor = new Color(1,1,1,1);

	public AnimationCurve ambientLightGraph = new AnimationCurve(new Keyframe(-10, 0), new Keyframe(45, 1));
	public AnimationCurve fogGraph = new AnimationCurve(new Keyframe(-10, 0), new Keyframe(45, 1));

	public AnimationCurve tonemappingMiddleGreyGraph = new AnimationCurve(new Keyframe(-10, 0.1f), new Keyframe(45, 0.4f));
	public AnimationCurve tonemappingWhiteGraph = new AnimationCurve(new Keyframe(-10, 0.1f), new Keyframe(45, 0.4f));

	public float moonPower;



	public List<CelestialBody> celestialbodies;
	public static EnvironmentControl instance;

	private Tonemapping _tonemapper;


	public void registerCB(CelestialBody cb)
	{
		celestialbodies.Add(cb);
	}
	public void unregisterCB(CelestialBody cb)
	{
		celestialbodies.Remove(cb);
	}

	void Awake ()
	{
		instance = this;
		// Awake replaces any list set in the inspector, so bodies must register after this runs or
		// their entries are lost or hit a null list.
		celestialbodies = new List<CelestialBody>();
	}

	float _sunAngle;
	float _fogScalar;

	public float ambientLightScalar = 1;

	void LateUpdate ()
	{
		// The camera's Tonemapping is looked up lazily and retried each frame until found;
		// updateToneMapping skips while it is missing.
		if (!_tonemapper)
		{
			_tonemapper = Framework.mainCamera.GetComponent<Tonemapping>();
		}

		_sunAngle = sun.angleFromHorizon;
		updateAmbientLight();
		updateFogColor();
		updateToneMapping();
	}

	Color _ambientColor;
	void updateAmbientLight ()
	{
		_ambientColor = new Color(0,0,0);

		for (int i = 0; i < celestialbodies.Count; i++)
		{
			// Each body is weighted by its own curve at its own angle, not the sun's.
			_ambientColor += celestialbodies[i].ambientLightColor * celestialbodies[i].ambientLightGraph.Evaluate(celestialbodies[i].angleFromHorizon);
		}

		RenderSettings.ambientLight = _ambientColor * ambientLightScalar;
	}

	Color _fogColor;
	void updateFogColor ()
	{
		_fogScalar = fogGraph.Evaluate(_sunAngle);
		// Linear blend: a scalar of 0.25 gives 25% of the day color plus 75% of the night color.
		_fogColor = dayFogColor * _fogScalar + nightFogColor * (1 - _fogScalar);

		RenderSettings.fogColor = _fogColor;
	}

	void updateToneMapping ()
	{
		if (_tonemapper)
		{
			_tonemapper.middleGrey = tonemappingMiddleGreyGraph.Evaluate(_sunAngle) + nightVisionModifier;
			// White gets ten times the night-vision offset: a modifier of 0.05 adds 0.05 to middle
			// grey and 0.5 to white.
			_tonemapper.white = tonemappingWhiteGraph.Evaluate(_sunAngle) + nightVisionModifier*10;
		}
	}

}
