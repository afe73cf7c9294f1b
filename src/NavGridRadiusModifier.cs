/*
 * Shrinks a NavGrid's walkable area by one cell: any position whose 3x3 block, itself included,
 * touches an unwalkable cell becomes unwalkable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NavGridRadiusModifier : MonoBehaviour, IProcessGrid
{
	public void ProcessGrid(NavGrid navGrid)
	{
		SaltLoom.RunAsync(() =>
		{
			List<GridPosition> moddedList = new List<GridPosition>();
			for (int y = 0; y < navGrid.height; y++)
			{
				for (int x = 0; x < navGrid.width; x++)
				{
					GridPosition mainPos = new GridPosition(x, y);
					var cells = navGrid.GetNeighborPositions(mainPos).Select(cell => navGrid.GetCell(cell));

					if (cells.Any(gc => !gc.walkable))
					{
						moddedList.Add(mainPos);
					}
				}
			}

			// Changes are applied only after the whole scan, so newly blocked cells do not spread
			// further in this pass; completion is then reported on the main thread.
			foreach (var pos in moddedList)
			{
				var cell = navGrid.GetCell(pos);

				if (cell != null)
				{
					navGrid.GetCell(pos).walkable = false;
				}
			}

			SaltLoom.QueueOnMainThread(() => 
			{
				navGrid.PostProcessComplete();
			});
		});
	}
}
