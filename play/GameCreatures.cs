namespace Play {
    /// <summary>
    /// Units that are hit and die, the enemies and their behaviour trees, and the spawn groups.
    /// </summary>
    public static class GameCreatures {
        public static void Build() {
        }
    }
}
