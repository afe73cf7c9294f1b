/*
 * Sets the brightness of a six-faced star box from the sun's angle and the moon's power, and sets
 * the star body's rotation speed. Start caches each face's material, so all six face objects must
 * be assigned and have renderers before Update or SetStarHDRExposure runs. When dynamicBrightness
 * is off, exposure changes only through calls to SetStarHDRExposure.
 */
using UnityEngine;

public class StarController : MonoBehaviour {

	public CelestialBody stars;

	public GameObject up;
	public GameObject down;
	public GameObject left;
	public GameObject right;
	public GameObject front;
	public GameObject back;

	Material upMat;
	Material downMat;
	Material leftMat;
	Material rightMat;
	Material frontMat;
	Material backMat;

	[Tooltip("Adjust star brightness automatically based on world lighting (Turn off if you want to manually change star brightness)")]
	public bool dynamicBrightness = true;
	public float hdrExposure = 1;
	public float hdrExposureModifier;


	[Tooltip("Modifies star brightness based on the Sun's angle from the horizon. (<0 is night time)")]
	public AnimationCurve starBrightnessFromSun = new AnimationCurve(new Keyframe(-10, 2f), new Keyframe(45, 1));

	[Tooltip("Amount to adjust star brightness based on Moon Power (position and phase)")]
	public AnimationCurve starBrightnessFromMoon = new AnimationCurve(new Keyframe(0, 0f), new Keyframe(1, -1.5f));

	void Start () {
		if (!stars)
			stars = gameObject.GetComponent<CelestialBody>();

		// With a year of 365 days this gives about 1.0027.
		stars.rotationSpeed = 1f + (1f / TimeMaster.yearLength);

		upMat = up.GetComponent<Renderer>().material;
		downMat = down.GetComponent<Renderer>().material;
		leftMat = left.GetComponent<Renderer>().material;
		rightMat = right.GetComponent<Renderer>().material;
		frontMat = front.GetComponent<Renderer>().material;
		backMat = back.GetComponent<Renderer>().material;
	}

	void Update () {
		if (dynamicBrightness)
		{
			var _sunAngleFromHorizon = EnvironmentControl.instance.sun.angleFromHorizon;
			float _starHDRExposure = starBrightnessFromSun.Evaluate(_sunAngleFromHorizon);
			// The moon term is weighted by darkness: zero with the sun at or above the horizon,
			// full at 15 or more below it. With the default curves, a sun angle of -10 gives 2,
			// and moon power 1 adds -1.5 times 0.667, so exposure ends near 1.0.
			_starHDRExposure += starBrightnessFromMoon.Evaluate(EnvironmentControl.instance.moonPower) * Mathf.Clamp01(-_sunAngleFromHorizon/15f);

			SetStarHDRExposure(_starHDRExposure + hdrExposureModifier);
		}
	}

	public void SetStarHDRExposure(float exposure)
	{
		hdrExposure = exposure;
		SetStarHDRExposure();
	}


	/// <summary>
	/// Pushes the stored hdrExposure to all six face materials.
	/// </summary>
	public void SetStarHDRExposure()
	{
		upMat.SetFloat("_Exposure", hdrExposure);
		downMat.SetFloat("_Exposure", hdrExposure);
		leftMat.SetFloat("_Exposure", hdrExposure);
		rightMat.SetFloat("_Exposure", hdrExposure);
		frontMat.SetFloat("_Exposure", hdrExposure);
		backMat.SetFloat("_Exposure", hdrExposure);
	}




}
