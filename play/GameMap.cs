namespace Play {
    /// <summary>
    /// The world map, island search with map items and beacons, and the quests and journal.
    /// </summary>
    public static class GameMap {
        public static void Build() {
        }
    }
}
