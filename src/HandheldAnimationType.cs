/// <summary>
/// Eighteen handheld animation kinds, numbered 0–17 from VerticleSwing to ThrowSpear; inserting a
/// member mid-list renumbers every later one.
/// </summary>
public enum HandheldAnimationType {
    VerticleSwing,
    HorizontalSwing,
    HandVerticleSwing,
    HandDaggerPierce,
    HandDaggerPierceOverHand,
    HandDaggerPierceOverHand2,
    Block1,
    BigOverheadSwing,
    BigHorizontalSwing,
    CastLine,
    PullLine,
    PickaxeSwing,
    ShovelDig,
    StaffSlam,
    HoldStaffOut,
    BlowHorn,
    RaiseSpear,
    ThrowSpear,
}
