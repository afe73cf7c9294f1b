namespace Play {
    /// <summary>
    /// The in-game menus: pause and options, help, books and tooltips, NPC dialogs and messages.
    /// </summary>
    public static class GameMenus {
        public static void Build() {
        }
    }
}
