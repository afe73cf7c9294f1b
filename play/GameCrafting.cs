namespace Play {
    /// <summary>
    /// Crafting: the recipes, the components container and the craft button.
    /// </summary>
    public static class GameCrafting {
        public static void Build() {
        }
    }
}
