/*
 * Each tick, with probability spikeChance, hits the unit with spikeDamage and counts the spike.
 * When the count reaches maxSpikes the effect removes itself; -1 means there is no cap.
 */
using UnityEngine;

public class PainSpikeEffect : UnitEffect {

	public HitMessage spikeDamage;
	public float spikeChance = 0.2f;
	public int maxSpikes = -1; //-1 is infinite
	int _spikeCount;
	
	protected override void OnTick() {
		base.OnTick();
		if (gameUnit) {
			// Random.Range over floats includes both ends, so a chance of 0.2 spikes on about one
			// tick in five.
			if (spikeChance >= Random.Range(0f,1f)) {
				gameUnit.OnGameUnitHit(spikeDamage);
				_spikeCount++;
			}
			if (_spikeCount >= maxSpikes && maxSpikes != -1) {
				Remove();
			}
		}
	}

	public override string description {
		get {
			if (tickLength > 0 && duration > 0) {
				if (maxSpikes != -1) {
					return string.Format("\nSuffer up to {0} spikes of poison damage over {1} seconds.", maxSpikes, duration);
				} else {
					return string.Format("\nSuffer spikes of poison damage over {0} seconds.", duration);
				}

				
			}	
			return string.Empty;
		}
	}

}
