using EnsoulSharp.SDK.MenuUI;
using EnsoulSharp.SDK;
using EnsoulSharp;

/// <summary>
/// 菜单
/// </summary>
internal static class WukongMenuBuilder
{
    /// <summary>
    /// 加载
    /// </summary>
    public static void BuildMenu()
    {
        // Must run before any code reads the static menu fields below, because they stay null
        // until their builder runs. The call order sets the order of the submenus under this root
        // menu.
        var menu = ChampionMenuExtensions.SetPlayerChampionLogo(new Menu(GameObjects.Player.CharacterName, "Moon Wukong", true));
        ComboMenu.BuildComboMenu(menu);
        HarassMenu.BuildHarassMenu(menu);
        ClearMenu.BuildClearMenu(menu);
        KillStealMenu.BuildKillStealMenu(menu);
        DrawMenu.BuildDrawMenu(menu);

        // Runs after every submenu is added, so the spell blocker options come after them in the
        // root menu.
        SpellBlocker.Initialize(menu, false);
    }
    /// <summary>
    /// 清线设置
    /// </summary>
    public static class ClearMenu
    {
        public static MenuBool LaneClearQ;
        public static MenuBool LaneClearE;
        public static MenuBool JungleClearQ;
        public static MenuBool JungleClearE;
        public static MenuSlider LaneClearMana;
        public static MenuSlider JungleClearMana;
        /// <summary>
        /// 加载设置
        /// </summary>
        /// <param name="menu"></param>
        public static void BuildClearMenu(Menu menu)
        {
            var submenu = new Menu("FarmClear", "Farm clear settings");
            {
                var laneClearMenu = new Menu("LaneClear", "Lane clear settings");
                LaneClearQ = new MenuBool("LaneClearQ", "Use Q");
                LaneClearE = new MenuBool("LaneClearE", "Use E");
                // Lane clear is skipped below 30% mana by default. A value of 0 lets it run at any
                // mana.
                LaneClearMana = new MenuSlider("LaneClearMana", "Own mana ratio >= x%", 30, 0, 100);
                laneClearMenu.Add(LaneClearQ);
                laneClearMenu.Add(LaneClearE);
                laneClearMenu.Add(LaneClearMana);

                var jungleClearMenu = new Menu("JungleClear", "Jungle clear settings");
                JungleClearQ = new MenuBool("JungleClearQ", "Use Q");
                JungleClearE = new MenuBool("JungleClearE", "Use E");
                // The jungle default is much lower than the lane default, so jungle clearing goes
                // on down to 5% mana.
                JungleClearMana = new MenuSlider("JungleClearMana", "Own mana ratio >= x%", 5, 0, 100);
                jungleClearMenu.Add(JungleClearQ);
                jungleClearMenu.Add(JungleClearE);
                jungleClearMenu.Add(JungleClearMana);

                submenu.Add(laneClearMenu);
                submenu.Add(jungleClearMenu);
            }
            // Attaches the shared farm toggle to the farm clear submenu, after the lane and jungle
            // submenus.
            SpellFarmManager.InitializeMenu(submenu);
            menu.Add(submenu);
        }
    }
    /// <summary>
    /// 连招设置
    /// </summary>
    public static class ComboMenu
    {
        public static MenuBool ComboQ;
        public static MenuBool ComboE;
        public static MenuBool ComboRKillable;
        public static MenuSliderButton ComboRAoE;
        /// <summary>
        /// 加载设置
        /// </summary>
        /// <param name="menu"></param>
        public static void BuildComboMenu(Menu menu)
        {
            var submenu = new Menu("Combo", "Combo settings");
            // Item names such as "Q" and "E" repeat in other submenus. Each set sits under its own
            // submenu.
            ComboQ = new MenuBool("Q", "Use Q");
            ComboE = new MenuBool("E", "Use E");
            ComboRKillable = new MenuBool("RKillable", "Use R when target can be killed");
            // Enabled by default, with a threshold from 1 to 5. With the default of 3, R is used
            // only when at least three enemies would be hit.
            ComboRAoE = new MenuSliderButton("RAoE", "Use R when AOE hit count >= x", 3, 1, 5, true);
            submenu.Add(ComboQ);
            submenu.Add(ComboE);
            submenu.Add(ComboRKillable);
            submenu.Add(ComboRAoE);
            menu.Add(submenu);
        }
    }
    /// <summary>
    /// 消耗设置
    /// </summary>
    public static class HarassMenu
    {
        public static MenuBool HarassQ;
        public static MenuBool HarassE;
        public static MenuSlider HarassMana;
        /// <summary>
        /// 加载设置
        /// </summary>
        /// <param name="menu"></param>
        public static void BuildHarassMenu(Menu menu)
        {
            var submenu = new Menu("Harass", "Harass settings");
            HarassQ = new MenuBool("Q", "Use Q");
            HarassE = new MenuBool("E", "Use E");
            HarassMana = new MenuSlider("Mana", "Own mana ratio >= x%", 30, 0, 100);
            submenu.Add(HarassQ);
            submenu.Add(HarassE);
            submenu.Add(HarassMana);
            menu.Add(submenu);
        }
    }
    /// <summary>
    /// 抢头
    /// </summary>
    public static class KillStealMenu
    {
        public static MenuBool KillStealE;
        /// <summary>
        /// 加载设置
        /// </summary>
        /// <param name="menu"></param>
        public static void BuildKillStealMenu(Menu menu)
        {
            var submenu = new Menu("KillSteal", "Kill steal settings");
            KillStealE = new MenuBool("E", "Use E");
            submenu.Add(KillStealE);
            menu.Add(submenu);
        }
    }
    /// <summary>
    /// 范围
    /// </summary>
    public static class DrawMenu
    {
        public static MenuBool DrawE;
        public static MenuBool DrawR;
        public static MenuBool DrawOnlyReady;
        /// <summary>
        /// 加载设置
        /// </summary>
        /// <param name="menu"></param>
        public static void BuildDrawMenu(Menu menu)
        {
            var submenu = ChampionMenuExtensions.SetBitmapLogo(new Menu("Draw", "Draw settings"), ImageResources.DrawRangeBitmap());
            DrawE = new MenuBool("E", "Show E range");
            DrawR = new MenuBool("R", "Show R range");
            // Applies to both range drawings above.
            DrawOnlyReady = new MenuBool("OnlyReady", "The range is only displayed when the skill can be released");
            submenu.Add(DrawE);
            submenu.Add(DrawR);
            submenu.Add(DrawOnlyReady);
            menu.Add(submenu);
        }
    }
}
