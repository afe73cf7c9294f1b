using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Component with no behaviour.
/// </summary>
public class ShowInfoDialogOnButtonPress : MonoBehaviour
{

public ShowInfoDialogOnButtonPress()
{
}

	// Use this for initialization
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
