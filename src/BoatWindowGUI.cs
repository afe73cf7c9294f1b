/// <summary>
/// On each opening it removes its help text. The first time, when the save flag is missing, it sets
/// that flag and shows the boat placement hint.
/// </summary>
public class BoatWindowGUI : SaltSideWindow
{
    public string firstOpenedInfoText = "Right-click the boat icon, then face the water and left-click to place your boat.";

    private string SAVE_FLAG = "BoatWindowOpenedOnce";
    private string HELP_TEXT_KEY = "BoatWindowOpenedOnce";

    override protected void OnOpen()
    {
        base.OnOpen();

        HelpText.instance.RemoveHelpText(HELP_TEXT_KEY);

        if (!SaveFlags.instance.HasFlag(SAVE_FLAG))
        {
            SaveFlags.instance.AddFlag(SAVE_FLAG);
            GUIMaster.ShowInfoText(firstOpenedInfoText);
        }
    }
}
