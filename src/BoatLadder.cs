using UnityEngine;

/// <summary>
/// Only logs the name of each collider entering the trigger.
/// </summary>
public class BoatLadder : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnTriggerEnter(Collider other) {
        print("On ladder " + other.name);
    }
}
