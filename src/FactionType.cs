/// <summary>
/// Two faction kinds, with CommonPirates as the default zero value.
/// </summary>
public enum FactionType {
    CommonPirates,
    PiratePoachers,
}
