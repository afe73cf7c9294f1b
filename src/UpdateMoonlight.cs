/*
 * Positions and tints the moon sprite each frame. It passes the sun's direction to the shader,
 * sets the object's rotation to the sun holder's rotation turned 90 degrees, and blends color and
 * size toward the horizon values by the moon's angle. Alpha then fades with the sun's angle.
 */
using UnityEngine;

public class UpdateMoonlight : MonoBehaviour {

	public Transform sun;
	public Sun moon;

	int sunDirIndex;

	StayTowardsSun sts;

	public AnimationCurve dayFade = new AnimationCurve(new Keyframe(-10, 0), new Keyframe(45, 1));
	public AnimationCurve horizonBlend = new AnimationCurve(new Keyframe(-10, 0), new Keyframe(45, 1));

	public Color moonColor = Color.white;
	public Color horizonColor = Color.cyan;

	public float size = 20f;
	public float horizonSize = 15f;

	void Start () {
		sunDirIndex = Shader.PropertyToID("_SunDir");
		sts = gameObject.GetComponent<StayTowardsSun>();
	}

	void Update () {
		var _sunDir = sun.forward;
		var _sunDir4 = new Vector4(_sunDir.x, _sunDir.y, _sunDir.z, 0f); 
		GetComponent<Renderer>().material.SetVector(sunDirIndex, _sunDir4);

		transform.rotation = sts.sun.transform.rotation;
		transform.Rotate(new Vector3(0,90,0));

		var _horizonBlend = horizonBlend.Evaluate(moon.angleFromHorizon);

		gameObject.GetComponent<Renderer>().material.color = moonColor * (1-_horizonBlend) + horizonColor * _horizonBlend;

		// With the defaults, a blend of 0.5 gives a size of 17.5.
		var _size = size * (1-_horizonBlend) + horizonSize * _horizonBlend;
		transform.localScale = new Vector3(_size, _size, _size);

		Color _tempColor = GetComponent<Renderer>().material.color;
		// Alpha is set after the blended color, so dayFade replaces the colors' own alpha.
		_tempColor.a = dayFade.Evaluate(EnvironmentControl.instance.sun.angleFromHorizon);

		GetComponent<Renderer>().material.color = _tempColor;
	}
}
