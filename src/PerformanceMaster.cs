using UnityEngine;

/// <summary>
/// Spreads heavy work such as island generation over frames. Work asks PermissionForOperation
/// after each step and waits a frame when refused. Each frame allows a budget of operations, never
/// below minOperationsPerFrame, that grows while frames stay faster than targetFPS and shrinks
/// while they are slower.
/// </summary>
public class PerformanceMaster : MonoBehaviour {
	/// <summary>
	/// Operations with a fixed cost; the value is that cost.
	/// </summary>
	public enum OperationsType {
		GameObjectCreationDeletion = 500
	}

	public static PerformanceMaster instance;

	[Tooltip("Frame rate the work should not push the game below.")]
	public int targetFPS = 45;
	[Tooltip("Operations allowed every frame, however slow the frames are.")]
	public int minOperationsPerFrame = 35000;
	/// <summary>
	/// Set while the loading screen is up: every operation is allowed, so the work is done in as few
	/// frames as possible.
	/// </summary>
	[HideInInspector]
	public bool quickLoadMode;

	private int _operationsPerFrame;
	private int _operationsThisFrame;
	private int _countedFrame = -1;
	private bool _budgetReached;
	private readonly System.Diagnostics.Stopwatch _frameTimer = new System.Diagnostics.Stopwatch();

	private int budget {
		get { return Mathf.Max(_operationsPerFrame, minOperationsPerFrame); }
	}

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Counts an operation of the given cost, already done, against this frame's budget; false means
	/// the caller should wait for the next frame.
	/// </summary>
	public static bool PermissionForOperation(int cost = 1) {
		return instance.CountOperation(cost);
	}

	public static bool PermissionForOperation(OperationsType type) {
		return instance.CountOperation((int)type);
	}

	private bool CountOperation(int cost) {
		if (quickLoadMode) {
			return true;
		}
		if (_countedFrame != Time.frameCount) {
			_countedFrame = Time.frameCount;
			_operationsThisFrame = 0;
		}
		_operationsThisFrame += cost;
		if (_operationsThisFrame > budget) {
			_budgetReached = true;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Measures the real time of the last frame: a slow frame gives up a tenth of the budget, a fast
	/// frame that used up its budget gains a tenth.
	/// </summary>
	void Update() {
		float frameTime = (float)_frameTimer.Elapsed.TotalSeconds;
		_frameTimer.Restart();
		if (frameTime > 1f / targetFPS) {
			_operationsPerFrame = budget - budget / 10;
		} else if (_budgetReached) {
			_operationsPerFrame = budget + budget / 10;
		}
		_budgetReached = false;
	}
}
