/// <summary>
/// A component beside a NavGrid that changes the grid once it is built. It must call
/// navGrid.PostProcessComplete when done; the grid counts as built after every one has.
/// </summary>
public interface IProcessGrid
{
	void ProcessGrid(NavGrid navGrid);
}
