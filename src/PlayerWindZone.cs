/*
 * Keeps a WindZone in step with WindMaster. Start applies strength and direction at once, and
 * Update repeats that every 10 seconds of Time.time while also moving the zone to the player's
 * position.
 */
using UnityEngine;

public class PlayerWindZone : MonoBehaviour {

    public WindZone windZone;
    public bool useWindMaster = true;

    float timer = 0f;
    public float windStrengthMultiplier = 0.02f;

    void Update() {
        if (useWindMaster && Time.time - timer >= 10f) {
            timer = Time.time;
            AdjustWindStrength(WindMaster.strength);
            AdjustWindDirection(WindMaster.windDirection);

            transform.position = Player.instance.transform.position;
        }
    }

    void Start() {
        if (!windZone) {
            windZone = gameObject.GetComponent<WindZone>();
        }

        timer = Time.time;

        if (useWindMaster) {
            AdjustWindStrength(WindMaster.strength);
            AdjustWindDirection(WindMaster.windDirection);
        }
    }
    public void AdjustWindStrength(float strength) {
        // For example, a WindMaster strength of 50 with the default multiplier .02 gives windMain
        // 1.
        windZone.windMain = strength * windStrengthMultiplier;
    }
    public void AdjustWindDirection(Vector3 direction) {
        // The direction vector is read as Euler angles in degrees.
        transform.rotation = Quaternion.Euler(direction);
    }
}
