/// <summary>
/// What a cast should hit: Physical is every solid layer, PhysicalMinusPlayer the same without the
/// player.
/// </summary>
public enum LayerMaskType { Physical, PhysicalMinusPlayer }
