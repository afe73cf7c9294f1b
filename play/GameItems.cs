namespace Play {
    /// <summary>
    /// The items the player collects, holds, uses and eats, and the inventory windows.
    /// </summary>
    public static class GameItems {
        public static void Build() {
        }
    }
}
