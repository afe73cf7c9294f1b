/// <summary>
/// Compares the controller's current phase with each listed phase through CompareMany, passing not
/// and true; returns false when AssertNotNull rejects the controller.
/// </summary>
public class DraegonPhaseCondition : Condition {
	public DraegonBattleController battleController;
	public DraegonBattlePhase[] possiblePhases;
	public bool not;

	public override bool OnCheckCondition (object o) {
		if (this.AssertNotNull(battleController)) {
			return possiblePhases.CompareMany(not, true, m => battleController.currentPhase == m );
		}
		return false;
	}
}
