namespace Play {
    /// <summary>
    /// Containers and bodies to loot, and the loot window.
    /// </summary>
    public static class GameLoot {
        public static void Build() {
        }
    }
}
