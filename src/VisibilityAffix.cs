/*
 * Component whose Start and Update bodies are empty, so attaching it does nothing.
 */
using UnityEngine;

public class VisibilityAffix : MonoBehaviour
{
	void Start ()
    {
	
	}

    void Update()
    {

    }
}
