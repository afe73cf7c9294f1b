/// <summary>
/// Ignores the parameter and passes the base journal action the player's current grid cell, as a
/// one-element string array.
/// </summary>
public class CurrentLocationQuestJournalEntryAction : QuestJournalEntryAction
{
    public override void DoAction(object o)
    {
        string[] position = new string[] { IslandPlacement.instance.WorldToGrid(Player.instance.transform.GetVirtualPosition()).ToString() };
        base.DoAction(position);
    }
}
