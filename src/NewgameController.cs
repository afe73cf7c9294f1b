using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Class handling the NewGame UI screen.
/// </summary>
public class NewgameController : MonoBehaviour {
	public Text SeedTypeLabel;
	public Animator worldSeedAnimator;

	/// <summary>
	/// Records the seed type chosen on the new-game screen.
	/// </summary>
	public bool _isCustomSeed;
	
	/// <summary>
	/// Switches between default seed and custom seed.
	/// </summary>
	/// <param name="custom">If set to <c>true</c> custom seed.</param>
	public void ToggleSeedType(bool custom)
	{
		_isCustomSeed = custom;
		
		// Only the label changes here; the seed itself is read when the game is created.
		if(custom) {
			SeedTypeLabel.text = "Custom";
		} else {
			SeedTypeLabel.text = "Default";
		}
	}
	
	void Start () {

	}
}
