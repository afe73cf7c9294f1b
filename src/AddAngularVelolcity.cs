/*
 * At Start, gives the Rigidbody a one-off spin: the torque is applied in local axes as a direct
 * velocity change, so mass does not matter.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class AddAngularVelolcity : MonoBehaviour 
{
    public Vector3 angularVelocity;


	// Use this for initialization
	public void Start () 
    {
        Rigidbody body = GetComponent<Rigidbody>();

        if (body)
            body.AddRelativeTorque(angularVelocity, ForceMode.VelocityChange);
	}
	
	
}
