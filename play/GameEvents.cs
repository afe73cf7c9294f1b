namespace Play {
    /// <summary>
    /// World events and the bosses.
    /// </summary>
    public static class GameEvents {
        public static void Build() {
        }
    }
}
