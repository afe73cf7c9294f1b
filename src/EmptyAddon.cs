/*
 * Minimal addon that prints, runs a delegate through SaltLoom.RunAsync, and from there queues
 * RunComplete through SaltLoom.QueueOnMainThread.
 */
using UnityEngine;

public class EmptyAddon : Addon 
{
	public override void OnRunAddon()
	{
		print ("running");
		
		SaltLoom.RunAsync(delegate
		  {
			  print("running async");
			  
			  SaltLoom.QueueOnMainThread(delegate
			  {
				  print ("run complete");
				  RunComplete();
			  });
		  });
	}

	public override void OnFinalize()
	{
		print ("Finalized dummy");
	}

}
