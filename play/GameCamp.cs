namespace Play {
    /// <summary>
    /// Objects the player places, upgrades and item holders, and the campfire to rest at.
    /// </summary>
    public static class GameCamp {
        public static void Build() {
        }
    }
}
