/*
 * Describes a torch by how much of its burn timer has elapsed.
 */
using UnityEngine;

public class TorchDescription : MonoBehaviour, IDescription
{
    public Torch torch;

    public string description {
        get {
            float percent = torch.torchTimer.percentComplete;
            // Bands are checked in order: below 0.1, 0.5, 0.9 and 1.0, then anything at or above
            // 1.0 is burned out. For example, 0.6 reads Mostly burned.
            if (percent < 0.1) {
                return "Fresh";
            }
            else if (percent < 0.5) {
                return "Somewhat charred";
            }
            else if (percent < 0.9) {
                return "Mostly burned";
            }
            else if (percent < 1.0) {
                return "Almost completely burned";
            }
            else {
                return "Burned out";
            }
        }
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }
}
