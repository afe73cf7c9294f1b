using UnityEngine;

public interface ILootGenerator {

	// For generating item spawns
	Item[] GenerateLoot();

}
