/// <summary>
/// A part that RefreshAction can tell to bring itself up to date.
/// </summary>
public interface IRefreshable
{
	void Refresh();
}
