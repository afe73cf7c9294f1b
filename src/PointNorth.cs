/*
 * Turns this object about its local Y axis toward the negative of the player's yaw, like a compass
 * needle. Each frame it accelerates by the shortest direction and then multiplies the velocity by
 * dampening.
 */
using UnityEngine;

public class PointNorth : MonoBehaviour {

	float targetAngle;

	float velocity;

	public float rotationSpeed = 1;
	public float dampening = 1;

	void Update() {

		float angle = -Player.instance.transform.eulerAngles.y;
		float startAngle = transform.localEulerAngles.y;

		float dir = ShortestRotDirection(startAngle, angle);

		// Only the sign of the shortest turn is used. With dampening 1, velocity never decays.
		velocity += dir * Time.deltaTime * rotationSpeed;
		velocity *= dampening;

		transform.localEulerAngles = new Vector3(0, startAngle + velocity, 0);
	}

	float ShortestRot(float from, float to) {

		// Negative angles are lifted once into the 0 to 360 range.
		if(from < 0) {
			from += 360;
		}
		if(to < 0) {
			to += 360;
		}

		//if none, 0
		if(from == to || (from == 0 && to == 360) || (from == 360 && to == 0)) {
			return 0;
		}

		// Returns signed degrees, positive going up. From 350 to 10 gives goUp 20 and goDown 340,
		// so the result is 20. From 10 to 350 gives goUp 340 and goDown 20, so the result is -20.
		float goUp = 360 - from + to;
		float goDown = from - to;

		if(from < to) {
			if(to > 0) {
				goUp = to - from;
				goDown = 360 - to + from;
			} else {
				goUp = 360 - to + from;
				goDown = to - from;
			}
		}

		if(goUp <= goDown) {
			return goUp;
		} else {
			return goDown * -1;
		}
	}

	float ShortestRotDirection(float from, float to) {
		if(ShortestRot(from, to) >= 0) {
			return 1;
		}
		return -1;
	}
}
