#pragma warning disable 0649

using UnityEngine;

public class IncreaseJumpHeightOnActivate : MonoBehaviour {

	public IncreaseJumpHeightOnActivate()
	{
	}

    public void OnActivateItem()
    {
        // Activation and deactivation must come in pairs, since each adds or subtracts a fixed 10
        // rather than restoring a stored value.
        Framework.playerTransform.GetComponent<CharacterMotor>().jumping.baseHeight += 10f;
    }

    public void OnDeactivateItem()
    {
        Framework.playerTransform.GetComponent<CharacterMotor>().jumping.baseHeight -= 10f;
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

}
