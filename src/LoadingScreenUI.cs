using UnityEngine;

/// <summary>
/// The screen that covers the game while a save loads. SaveMaster shows it when loading starts and
/// hides it when loading ends; what it shows is laid out on its own object.
/// </summary>
public class LoadingScreenUI : UIElement
{
}
