using System;

/// <summary>
/// The cell before and after a grid position change.
/// </summary>
public class GridPositionChangedEventArgs : EventArgs
{
    public GridPosition oldPosition;
    public GridPosition newPosition;

    public GridPositionChangedEventArgs(GridPosition oldPosition, GridPosition newPosition)
    {
        this.oldPosition = oldPosition;
        this.newPosition = newPosition;
    }
}
