using UnityEngine;

namespace Play {
    /// <summary>
    /// What the game scene ("DevTestScene") holds: the world's services, then the player.
    /// </summary>
    public static class GameScene {
        public static void Build() {
            PlayerRig.Build();
        }
    }
}
