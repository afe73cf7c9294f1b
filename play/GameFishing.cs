namespace Play {
    /// <summary>
    /// Fishing: the rod, the water to fish in and the fish to catch.
    /// </summary>
    public static class GameFishing {
        public static void Build() {
        }
    }
}
