/// <summary>
/// Holds the callback to run when a count reaches its threshold.
/// </summary>
public class ThresholdEvent
{
	public System.Action callback;
}
