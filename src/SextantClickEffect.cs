/*
 * The sextant's only effect is its success message. It reports the player's grid position either
 * precisely, to one decimal with compass directions, or as a cardinal grid location.
 */
using UnityEngine;

public class SextantClickEffect : ItemClickEffect {
	public bool isPrecise;
	
	protected override string GetSuccessMessage() {
		if (isPrecise) {
			Vector3 genLoc = Player.instance.transform.GetVirtualPosition();
			Vector2 precisePos = IslandPlacement.instance.WorldToPreciseGrid(genLoc);
			float x = precisePos.x;
			float y = precisePos.y;
			
			// Negative coordinates are shifted by one before display, so x = -0.3 shows as 1.3
			// West. A y of exactly zero reads South.
			if (x < 0) {
				x -= 1;
			}
			if (y < 0) {
				y -= 1;
			}
			
			string ew = x < 0 ? "West" : "East";
			string ns = y > 0 ? "North" : "South";
			
			return string.Format("You are at location {0} {1}, {2} {3}", Mathf.Abs(x).ToString("n1"),ew,Mathf.Abs(y).ToString("n1"),ns);
		}
		else {
			GridPosition pos = IslandPlacement.instance.GetPlayerGridLoc();
			return "You are at location " + pos.ToStringCardinal();
		}
	}
	
	protected override void OnApply() {
		
	}	
}
