namespace Play {
    /// <summary>
    /// Time, sky, light, wind and sea, and the music and sounds.
    /// </summary>
    public static class GameEnvironment {
        public static void Build() {
        }
    }
}
