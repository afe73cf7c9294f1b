/*
 * Tints the sky sphere's material each frame by blending day and night colors on a curve of the
 * sun's angle, and sets the horizon fade from a second curve. It copies the sun from
 * EnvironmentControl in Start, so that instance must already be set by its Awake.
 */
using UnityEngine;

public class Skysphere : MonoBehaviour {

	public static Skysphere instance;
	public Color dayColor;
	public Color nightColor;
	public Color HorizonFadeColor;

	public AnimationCurve colorGraph = new AnimationCurve(new Keyframe(-10, 0), new Keyframe(45, 1));
	public AnimationCurve horizonFadeGraph = new AnimationCurve(new Keyframe(-10, 0), new Keyframe(45, 1));

	public Sun sun;

	Color tempColor;
	float scalar;

	void Awake()
	{
		instance = this;
	}
	
	void Start () {
		sun = EnvironmentControl.instance.sun;
	}

	void Update () {
		updateSkyColor();
	}

	void updateSkyColor()
	{
		scalar = colorGraph.Evaluate(sun.angleFromHorizon);
		tempColor = dayColor * scalar + nightColor * (1 - scalar);

		GetComponent<Renderer>().material.SetColor("_Color", tempColor);
		GetComponent<Renderer>().material.SetColor("_HorizonFadeColor", HorizonFadeColor);
		GetComponent<Renderer>().material.SetFloat("_HorizonFade", horizonFadeGraph.Evaluate(sun.angleFromHorizon));
	}
}
