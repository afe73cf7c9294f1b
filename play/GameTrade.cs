namespace Play {
    /// <summary>
    /// A merchant to buy from and sell to, and the trade window.
    /// </summary>
    public static class GameTrade {
        public static void Build() {
        }
    }
}
