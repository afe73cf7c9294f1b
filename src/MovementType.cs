/// <summary>
/// Walk moves an AI unit at its walk speed, Run at its move speed.
/// </summary>
public enum MovementType
{
	Walk,
	Run
}
