namespace Play {
    /// <summary>
    /// The quests and the journal.
    /// </summary>
    public static class GameQuests {
        public static void Build() {
        }
    }
}
