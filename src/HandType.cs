/// <summary>
/// Which of the player's hands a held item goes to; the left hand is the offhand.
/// </summary>
public enum HandType { RightHand, LeftHand }
