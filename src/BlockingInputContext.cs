/*
 * Registers an empty handler for each listed input name, so those inputs do nothing.
 */
using UnityEngine;

public class BlockingInputContext : InputContext {
	public InputName[] blockedInputs = default(InputName[]);
	
	void Start () {
		foreach(InputName i in blockedInputs)
		{
			Register(i,BlankFunction);
		}
	}
	
	void BlankFunction (InputData data)
	{
		
	}
}
