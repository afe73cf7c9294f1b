namespace BTree {
/// <summary>
/// Result of ticking a behavior. Invalid, the default, means the node has not started its run.
/// </summary>
public enum BTStatus {
	Invalid,
	Success,
	Failure,
	Running
}
}
