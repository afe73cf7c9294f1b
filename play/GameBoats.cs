namespace Play {
    /// <summary>
    /// Boats: placed, boarded, sailed, steered and floating.
    /// </summary>
    public static class GameBoats {
        public static void Build() {
        }
    }
}
