using UnityEngine;

namespace Play {
    /// <summary>
    /// The player as the game scene holds it.
    /// </summary>
    public static class PlayerRig {
        public static GameObject Build() {
            return null;
        }
    }
}
