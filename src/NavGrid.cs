/*
 * Builds a grid of walkable cells from sampled terrain height and slope, then answers position
 * conversions and A* path queries against it. BuildGrid starts a coroutine that samples each cell
 * and runs any IProcessGrid components on this object. Only when the last of them reports back
 * through PostProcessComplete does the grid set isGridBuilt, fill the walkable list and call the
 * build callback. SeekPath and BuildWalkableList do their work through SaltLoom.RunAsync and hand
 * results back via SaltLoom.QueueOnMainThread. Grid coordinates are local to this transform: a
 * position divided by cellSize and rounded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class NavGrid : MonoBehaviour
{
    /// <summary>
    /// Side length of one cell in local units. Every conversion divides or multiplies by it, so it
    /// must not be zero.
    /// </summary>
    public float cellSize = 1;
    public float raycastHeight = 1000;
	public float unwalkableDegrees = 55;
	public float minWalkableHeight = 55;
	public float maxWalkableHeight = 99999;
    public int operationsPerFrame = 5000;
    public bool debugMode = false;
    public GameObject debugCube;
    public NavGridCell[,] cells;
	/// <summary>
	/// Grid extent in local units, not cells: BuildGridCoroutine divides it by cellSize, so width
	/// 100 with cellSize 2 gives 50 columns.
	/// </summary>
	public int width;
	public int height;
	public bool isGridBuilt = false;
	/// <summary>
	/// Time limit for one SeekPath search, in milliseconds; when it runs out, the search stops and
	/// delivers a null path.
	/// </summary>
	public float maxSeekTime = 100;
	/// <summary>
	/// Cells that were walkable when last collected. BuildWalkableList replaces the list whole,
	/// while MarkArea and MarkPositions append to it.
	/// </summary>
	[HideInInspector] public List<GridPosition> walkableGridPositions;

	/// <summary>
	/// Stored by BuildGrid and invoked at the end of OnGridBuilt.
	/// </summary>
	private Action _onGridBuiltCallback;
	/// <summary>
	/// Cell counts per axis, used for the array size and for every bounds check; set by
	/// BuildGridCoroutine or SetGridWidthHeight.
	/// </summary>
	private int gridWidth;
	private int gridHeight;

	/// <summary>
	/// Copies only build settings onto another grid. Cells, the walkable list, debug fields and the
	/// computed cell counts stay behind, so the target still needs its own build.
	/// </summary>
	public void Clone(NavGrid navGrid)
	{
		navGrid.cellSize = this.cellSize;
		navGrid.raycastHeight = this.raycastHeight;
		navGrid.unwalkableDegrees = this.unwalkableDegrees;
		navGrid.minWalkableHeight = this.minWalkableHeight;
		navGrid.maxWalkableHeight = this.maxWalkableHeight;
		navGrid.operationsPerFrame = this.operationsPerFrame;
		navGrid.width = this.width;
		navGrid.height = this.height;
		navGrid.maxSeekTime = this.maxSeekTime;
	}

	/// <summary>
	/// The callback fires only after cells are sampled and every post-process has finished, which
	/// can be several frames later.
	/// </summary>
	public void BuildGrid(HeightmapCalculator2 hc, Action callback)
	{
		_onGridBuiltCallback = callback;
		StartCoroutine(BuildGridCoroutine(hc));
	}

	/// <summary>
	/// Rounds to the nearest cell and makes no bounds check. With cellSize 1, a local x of 2.6 maps
	/// to column 3 and 2.4 to column 2; z becomes the grid y.
	/// </summary>
	public GridPosition LocalToGrid(Vector3 position)
	{
		int x = Mathf.RoundToInt(position.x / cellSize);
		int y = Mathf.RoundToInt(position.z / cellSize);
		return new GridPosition(x, y);
	}

	/// <summary>
	/// Same rounding as LocalToGrid, after moving the point into this transform's virtual local
	/// space.
	/// </summary>
	public GridPosition VirtualToGrid(Vector3 position)
	{
		position = transform.VirtualInverseTransformPoint(position);
		int x = Mathf.RoundToInt(position.x / cellSize);
		int y = Mathf.RoundToInt(position.z / cellSize);
		return new GridPosition(x, y);
	}

	public GridPosition WorldToGrid(Vector3 position)
	{
		position = transform.InverseTransformPoint(position); //Convert to local because grid is generated in local coordinate system
		int x = Mathf.RoundToInt(position.x / cellSize);
		int y = Mathf.RoundToInt(position.z / cellSize);
		return new GridPosition(x, y);
	}

	/// <summary>
	/// Keeps the fractional cell coordinate, which MarkArea uses as the exact circle center.
	/// </summary>
	public Vector2 VirtualToGridFloat(Vector3 position)
	{
		position = transform.VirtualInverseTransformPoint(position);
		float x = position.x / cellSize;
		float y = position.z / cellSize;
		return new Vector2(x, y);
	}

	/// <summary>
	/// The height comes from the sampled cell; outside the grid, or before cells exist, it stays 0.
	/// </summary>
	public Vector3 GridToLocal(GridPosition gridPos)
	{
		float x = gridPos.x * cellSize;
		float z = gridPos.y * cellSize;
		float y = 0;

		// The index is checked against the grid's size in cells.
		if (cells != null && IsValidGridPosition(gridPos))
		{
			y = cells[gridPos.x, gridPos.y].height;
		}

		return new Vector3(x, y, z);
	}

	/// <summary>
	/// The caller supplies the grid origin, which is simply added to the local position.
	/// </summary>
	public Vector3 GridToVirtual(GridPosition gridPos, Vector3 virtualWorldPos)
	{
		return GridToLocal(gridPos) + virtualWorldPos;
	}

	public Vector3 GridToWorld(GridPosition gridPos, Vector3 worldPos)
	{
		return GridToLocal(gridPos) + worldPos;
	}

	/// <summary>
	/// Sets walkability inside a circle around a virtual position and returns only the cells whose
	/// state actually changed. Those that became walkable are appended to walkableGridPositions.
	/// </summary>
	public GridPosition[] MarkArea(Vector3 virtualPos, float radius, bool walkable)
	{
		List<GridPosition> positions = new List<GridPosition>();
		// The scan box reaches radius rounded up in cells each way, so radius 2.5 scans 7 by 7
		// cells around the center cell.
		int radiusCellCount = Mathf.CeilToInt(radius);
		var p = VirtualToGrid(virtualPos);
		var maxX = p.x + radiusCellCount;
		var minX = p.x - radiusCellCount;
		var maxZ = p.y + radiusCellCount;
		var minZ = p.y - radiusCellCount;

		for (int z = minZ; z < maxZ + 1; z++)
		{
			for (int x = minX; x < maxX + 1; x++)
			{
				GridPosition gridPosition = new GridPosition(x, z);

				if (IsValidGridPosition(gridPosition))
				{
					Vector2 center = VirtualToGridFloat(virtualPos);
					Vector2 p1 = new Vector2(gridPosition.x, gridPosition.y);
					// A cell counts as inside when its squared grid distance from the fractional
					// center is below (radius * cellSize) squared. With cellSize 1 and radius 2.5,
					// a cell 2 columns and 1 row away gives 5, under 6.25, so it is marked.
					float d = radius * cellSize;

					if ((p1 - center).SqrMagnitude() < d * d)
					{
						if (cells[x, z].walkable != walkable)
						{
							cells[x, z].walkable = walkable;
							positions.Add(gridPosition);

							if (cells[x, z].walkable)
							{
								walkableGridPositions.Add(gridPosition);
							}
						}
					}
				}
			}
		}

		return positions.ToArray();
	}

	/// <summary>
	/// Writes every valid position and skips invalid ones. When isWalkable is true, each position
	/// is appended to walkableGridPositions even if it was already walkable or listed.
	/// </summary>
	public void MarkPositions(IEnumerable<GridPosition> positions, bool isWalkable)
	{
		foreach (var p in positions)
		{
			if (IsValidGridPosition(p))
			{
				cells[p.x, p.y].walkable = isWalkable;

				if (isWalkable)
				{
					walkableGridPositions.Add(new GridPosition(p.x, p.y));
				}
			}
		}
	}

	/// <summary>
	/// Returns, as world positions, the cells whose walkable flag equals isWalkable within the
	/// square of side 2*ceil(radius)+1 cells around worldPos.
	/// </summary>
	public Vector3[] GetWalkablePositionsInRadius(Vector3 worldPos, float radius, bool isWalkable)
	{
		List<Vector3> list = new List<Vector3>();
		int radiusCellCount = Mathf.CeilToInt(radius);
		var p = WorldToGrid(worldPos);
		var maxX = p.x + radiusCellCount;
		var minX = p.x - radiusCellCount;
		var maxZ = p.y + radiusCellCount;
		var minZ = p.y - radiusCellCount;

		for (int z = minZ; z < maxZ + 1; z++)
		{
			for (int x = minX; x < maxX + 1; x++)
			{
				GridPosition gridPosition = new GridPosition(x, z);

				if (IsValidGridPosition(gridPosition))
				{
					if (cells[x, z].walkable == isWalkable)
					{
						list.Add(GridToWorld(new GridPosition(x, z), transform.position));
					}
				}
			}
		}

		return list.ToArray();
	}

	/// <summary>
	/// Returns false outside the grid or before cells exist, since GetCell then gives null.
	/// </summary>
	public bool IsVirtualPositionWalkable(Vector3 virtualPosition)
	{
		GridPosition gridPos = VirtualToGrid(virtualPosition);
		NavGridCell cell = GetCell(gridPos);

		if (cell != null && cell.walkable)
		{
			return true;
		}

		return false;
	}

	//https://www.redblobgames.com/pathfinding/a-star/introduction.html#astar
	public void SeekPath(Vector3 startPos, Vector3 endPos, Action<IEnumerable<Vector3>> onComplete)
	{
		// A null callback becomes a no-op, so the invokes below need no null checks.
		onComplete = onComplete ?? ((a) => { });

		// Before the grid is built, the caller synchronously gets a one-point path straight to
		// endPos.
		if (!isGridBuilt)
		{
			print("Grid is not complete yet. Return end position");
			onComplete.Invoke(new Vector3[] { endPos });
			return;
		}

		GridPosition start = VirtualToGrid(startPos);
		GridPosition end = VirtualToGrid(endPos);
		// Read here on the calling thread because the search below runs off the main thread, where
		// Unity transforms should not be touched.
		Vector3 worldPos = this.GetVirtualPosition();
		NavGridCell cell = GetCell(end);

		// An unwalkable or out-of-grid target ends the request with null at once, without starting
		// a search.
		if (cell == null || !cell.walkable)
		{
			onComplete.Invoke(null);
			return;
		}

		// From here the search runs in the background, and its results reach onComplete through
		// QueueOnMainThread.
		SaltLoom.RunAsync(() =>
		{
			try
			{
				Dictionary<GridPosition, NavGridNode> closedList = new Dictionary<GridPosition, NavGridNode>();
				Dictionary<GridPosition, NavGridNode> map = new Dictionary<GridPosition, NavGridNode>();
				Dictionary<GridPosition, NavGridNode> openList = new Dictionary<GridPosition, NavGridNode>();
				// The start node's fScore is its heuristic distance to the end and its gScore is
				// 0. The map keeps every node created, so the path can be walked back through
				// cameFrom.
				NavGridNode startNode = new NavGridNode(end.Distance(start));
				startNode.gScore = 0;
				map[start] = startNode;
				openList[start] = startNode;
				DateTime startTime = DateTime.Now;

				while (openList.Count > 0)
				{
					// Elapsed time is checked once per expanded node; breaking out here falls
					// through to the null result.
					TimeSpan span = DateTime.Now - startTime;

					//After a max seek time has been reached, cancle this route and return null result
					if (span.TotalMilliseconds > maxSeekTime)
					{
						break;
					}

					// Picks the open node with the lowest fScore by scanning the whole open list;
					// on ties the later entry wins.
					KeyValuePair<GridPosition, NavGridNode> currentNode = openList.Aggregate((c, n) => c.Value.fScore < n.Value.fScore ? c : n);
					openList.Remove(currentNode.Key);
					closedList[currentNode.Key] = currentNode.Value;

					if (currentNode.Key == end)
					{
						//Solution Path found
						List<Vector3> path = new List<Vector3>();
						// The path is built backwards: it ends with the exact endPos rather than
						// the end cell, and each predecessor cell is inserted at the front. For
						// start (2,2) and end (4,2) on a straight line this gives [cell (2,2),
						// cell (3,2), endPos].
						NavGridNode n = currentNode.Value;
						path.Add(endPos);

						// The walk stops at a node whose cameFrom equals GridPosition.zero, the
						// value NavGridNode uses for no predecessor and which the start node
						// keeps.
						while (n != null && n.cameFrom != GridPosition.zero)
						{
							path.Insert(0, GridToVirtual(n.cameFrom, worldPos));
							n = map[n.cameFrom];
						}

						SaltLoom.QueueOnMainThread(() => onComplete.Invoke(path));
						return;
					}

					// GetNeighborPositions returns only in-bounds cells, so GetCell is not null
					// here. The current cell is in the list too but is skipped because it is
					// already closed.
					var neighbors = GetNeighborPositions(currentNode.Key).Where(c => GetCell(c).walkable);

					foreach (var neighbor in neighbors)
					{
						if (closedList.ContainsKey(neighbor))
						{
							continue;
						}

						// Cost so far plus the step cost given by
						// GridPosition.GetNeighborDistance.
						float tenativeScore = currentNode.Value.gScore + currentNode.Key.GetNeighborDistance(neighbor);

						NavGridNode neighborNode;

						if (!openList.TryGetValue(neighbor, out neighborNode))
						{
							neighborNode = new NavGridNode();
							map[neighbor] = neighborNode;
							openList[neighbor] = neighborNode;
						}

						// New nodes start with gScore float.MaxValue, so the first visit sets
						// cameFrom and fScore; later visits win only with a cheaper route.
						if (neighborNode.gScore > tenativeScore)
						{
							neighborNode.gScore = tenativeScore;
							neighborNode.cameFrom = currentNode.Key;
							neighborNode.fScore = tenativeScore + neighbor.Distance(end);
						}
					}
				}
				//No solution
				SaltLoom.QueueOnMainThread(() => onComplete.Invoke(null));
			}
			catch(Exception ex)
			{
				// On an exception the error is logged and onComplete is not invoked for this
				// request.
				Debug.Log(ex.ToString());
			}
		});
	}

	/// <summary>
	/// Returns the in-bounds cells of the 3x3 block around the position, the center included, so up
	/// to 9 entries.
	/// </summary>
	public List<GridPosition> GetNeighborPositions(GridPosition centerPosition)
	{
		List<GridPosition> neighbors = new List<GridPosition>();

		for (int yi = centerPosition.y - 1; yi < centerPosition.y + 2; yi++)
		{
			for (int xi = centerPosition.x - 1; xi < centerPosition.x + 2; xi++)
			{
				if (IsValidGridPosition(xi, yi))
				{
					neighbors.Add(new GridPosition(xi, yi));
				}
			}
		}

		return neighbors;
	}

	/// <summary>
	/// Gives null when cells are not allocated yet or the position lies outside the grid.
	/// </summary>
	public NavGridCell GetCell(GridPosition gridPosition)
	{
		try
		{
			if (cells != null && IsValidGridPosition(gridPosition))
			{
				return cells[gridPosition.x, gridPosition.y];
			}

			return null;
		}
		catch
		{
			print("Index out of range: " + gridPosition.ToString());
			return null;
		}
	}

	/// <summary>
	/// Each IProcessGrid calls this when done. The grid counts as built when the count set up by
	/// RunPostProcesses drops to zero.
	/// </summary>
	public void PostProcessComplete()
	{
		_activePostProcesses--;

		if (_activePostProcesses == 0)
		{
			OnGridBuilt();
		}
	}

	/// <summary>
	/// Returns Vector3.zero while no walkable list exists; NavUnit treats that value as no target.
	/// </summary>
	public Vector3 GetRandomWalkableLocation()
	{
		if (walkableGridPositions == null || walkableGridPositions.Count < 1)
		{
			return Vector3.zero;
		}

		int index = UnityEngine.Random.Range(0, walkableGridPositions.Count - 1);
		return GridToVirtual(walkableGridPositions[index], transform.GetVirtualPosition());
	}

	/// <summary>
	/// Tries up to 20 random points within radius of center on the XZ plane and returns the first
	/// that lands inside the grid. Returns Vector3.zero if the grid is not built or every attempt
	/// falls outside.
	/// </summary>
	public Vector3 GetRandomWalkableLocation(Vector3 center, float radius)
	{
		if (!isGridBuilt)
		{
			return Vector3.zero;
		}

		int attempts = 20;
		Vector2 randCenter = new Vector2(center.x, center.z);

		while (attempts > 0)
		{
			attempts--;

			Vector2 randCircle = UnityEngine.Random.insideUnitCircle * radius;
			randCircle += randCenter;

			GridPosition gridPos = VirtualToGrid(new Vector3(randCircle.x, 0, randCircle.y));

			if (IsValidGridPosition(gridPos))
			{
				return GridToVirtual(gridPos, transform.GetVirtualPosition());
			}
		}

		return Vector3.zero;
	}

	/// <summary>
	/// Requires isGridBuilt, which OnGridBuilt sets just before calling this.
	/// </summary>
	public void BuildWalkableList()
	{
		if (!isGridBuilt)
		{
			Debug.LogError("Tried to build walkable cache before the grid was built");
			return;
		}

		SaltLoom.RunAsync(() =>
		{
			List<GridPosition> posList = new List<GridPosition>();

			for (int x = 0; x < gridWidth; x++)
			{
				for (int y = 0; y < gridHeight; y++)
				{
					if (cells[x, y].walkable)
					{
						posList.Add(new GridPosition(x, y));
					}
				}
			}

			// The finished list is swapped in on the main thread in one assignment, so main-thread
			// readers see either the old list or the complete new one.
			SaltLoom.QueueOnMainThread(() => walkableGridPositions = posList);
		});
	}

	void Start()
    {
		
    }

	/// <summary>
	/// Collects up to 8 existing cells around the position, leaving out the center cell.
	/// </summary>
	private List<NavGridCell> GetCellsAroundPosition(GridPosition gridPosition)
	{
		List<NavGridCell> cellsAroundPosition = new List<NavGridCell>();
		GridPosition pos = new GridPosition();

		for (int yi = gridPosition.y - 1; yi < gridPosition.y + 2; yi++)
		{
			for (int xi = gridPosition.x - 1; xi < gridPosition.x + 2; xi++)
			{
				if (yi == gridPosition.y && xi == gridPosition.x)
				{
				}
				else
				{
					pos.x = xi;
					pos.y = yi;
					NavGridCell cell = GetCell(pos);

					if (cell != null)
					{
						cellsAroundPosition.Add(cell);
					}
				}
			}
		}

		return cellsAroundPosition;
	}

	/// <summary>
	/// A cell is valid when 0 &lt;= x &lt; gridWidth and 0 &lt;= y &lt; gridHeight. Before a build
	/// both counts are 0, so no position is valid.
	/// </summary>
	bool IsValidGridPosition(int x, int y)
	{
		if (x < gridWidth &&
			y < gridHeight &&
			x >= 0 &&
			y >= 0)
		{
			return true;
		}

		return false;
	}

	bool IsValidGridPosition(GridPosition gridPosition)
	{
		return IsValidGridPosition(gridPosition.x, gridPosition.y);
	}

	/// <summary>
	/// Samples one cell per grid point at local (x * cellSize, 0, y * cellSize), so cells sit on
	/// grid corners starting at the local origin.
	/// </summary>
	IEnumerator BuildGridCoroutine(HeightmapCalculator2 hc)
	{
		gridWidth = Mathf.RoundToInt(width / cellSize);
		gridHeight = Mathf.RoundToInt(height / cellSize);

		cells = new NavGridCell[gridWidth, gridHeight];

		for (int x = 0; x < gridWidth; x++)
		{
			for (int y = 0; y < gridHeight; y++)
			{
				Vector3 localPosition = new Vector3(x * cellSize, 0, y * cellSize);
				NavGridCell node = new NavGridCell();
				cells[x, y] = node;
				float height = hc.HeightAtLocal(localPosition);
				node.height = height;

				// A cell is walkable only if its height lies within [minWalkableHeight,
				// maxWalkableHeight] and its slope is below unwalkableDegrees. The height test
				// runs first, so slope is sampled only for cells in range.
				if (height < minWalkableHeight || height > maxWalkableHeight)
				{
					node.walkable = false;
				}
				else if (hc.SlopeAtLocal(localPosition) >= unwalkableDegrees)
                {
					node.walkable = false;
				}
				else
				{
					node.walkable = true;
				}

				// When PerformanceMaster refuses the next operation, the coroutine resumes on the
				// next frame, spreading the build across frames.
				if (!PerformanceMaster.PermissionForOperation(40))
				{
					yield return null;
				}
			}
		}
		
		// Without post-process components the grid finishes here; otherwise the last
		// PostProcessComplete call finishes it.
		if (!RunPostProcesses())
		{
			OnGridBuilt();
		}

		yield break;
	}

	/// <summary>
	/// Recomputes the cell counts from width, height and cellSize the same way a build does,
	/// without allocating or sampling cells.
	/// </summary>
	public void SetGridWidthHeight()
	{
		gridWidth = Mathf.RoundToInt(width / cellSize);
		gridHeight = Mathf.RoundToInt(height / cellSize);
	}

	/// <summary>
	/// Spawns a debugCube child at each cell's local position and tints it red where the cell is
	/// unwalkable.
	/// </summary>
	public void PlaceDebugMarkers()
	{
		print("placing debug markers");

		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				GridPosition pos = new GridPosition(j, i);
				GameObject spawnedObj = (GameObject)Instantiate(debugCube);
				spawnedObj.transform.parent = this.transform;
				spawnedObj.transform.localPosition = GridToLocal(pos);
				NavGridCell cell = GetCell(pos);

				if(!cell.walkable)
				{
					spawnedObj.GetComponent<Renderer>().material.color = Color.red;
				}
			}
		}
	}

	/// <summary>
	/// Number of outstanding post-processes, plus one guard held while they are being started.
	/// </summary>
	private int _activePostProcesses = 0;

	private bool RunPostProcesses()
	{
		Component[] comps = GetComponents(typeof(IProcessGrid));

		if (comps.Length < 1)
		{
			return false;
		}

		// The extra guard keeps the counter above zero during the loop, so a ProcessGrid that
		// completes synchronously cannot finish the grid before the others start. With two
		// components the count reaches 3; the guard release below and both completions bring it to
		// 0.
		_activePostProcesses++;

		foreach (var comp in comps)
		{
			_activePostProcesses++;
			IProcessGrid script = comp as IProcessGrid;
			script.ProcessGrid(this);
		}

		this.PostProcessComplete();
		return true;
	}

	/// <summary>
	/// isGridBuilt must be set before BuildWalkableList, which otherwise returns early. The
	/// walkable list then arrives later on the main thread, possibly after the callback has run.
	/// </summary>
	public void OnGridBuilt()
    {
		if (debugMode)
		{
			PlaceDebugMarkers();
		}

		isGridBuilt = true;
		BuildWalkableList();

		if (_onGridBuiltCallback != null)
		{
			_onGridBuiltCallback();
		}
	}

	/// <summary>
	/// Sampled height and walkability of one cell, held in the cells array.
	/// </summary>
	public class NavGridCell
	{
		public bool walkable;
		public float height;
		public bool placeDebugCube;

		public NavGridCell()
		{
			placeDebugCube = false;
		}
	}

	public class NavGridNode
	{
		public float fScore;
		public float gScore;
		public GridPosition cameFrom;

		public NavGridNode()
		{
			cameFrom = GridPosition.zero;
			// gScore float.MaxValue means not reached yet, and cameFrom GridPosition.zero means no
			// predecessor.
			gScore = float.MaxValue;
		}

		public NavGridNode(float fScore)
		{
			this.fScore = fScore;
			gScore = float.MaxValue;
			cameFrom = GridPosition.zero;
		}
	}
}
