using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

/// <summary>
/// Seraphine's menu
/// </summary>
internal static class SeraphineMenu
{
    /// <summary>
    /// Submenus are added in this order. Each class's fields stay null until its Initialize has
    /// run.
    /// </summary>
    public static void CreateMenu()
    {
        var menu = ChampionMenuExtensions.SetPlayerChampionLogo(new Menu(GameObjects.Player.CharacterName, GameObjects.Player.CharacterName, true));
        SeraphineComboMenu.Initialize(menu);
        SeraphineHarassMenu.Initialize(menu);
        SeraphineClearMenu.Initialize(menu);
        SeraphineKillStealMenu.Initialize(menu);
        SeraphineShieldMenu.Initialize(menu);
        SeraphineMiscMenu.Initialize(menu);
        SeraphinePredictionMenu.Initialize(menu);
        SeraphineAntiGapcloserMenu.Initialize(menu);
        SeraphineDrawMenu.Initialize(menu);
    }

    public static class SeraphineComboMenu
    {
        public static MenuBool ComboQ;
        public static MenuBool ComboE;
        public static MenuSliderButton ComboR;

        public static void Initialize(Menu menu)
        {
            var submenu = new Menu("Combo", "Combo settings");
            ComboQ = submenu.Add(new MenuBool("Q", "Use Q"));
            ComboE = submenu.Add(new MenuBool("E", "Use E"));
            // R is cast only when at least this many heroes would be hit.
            ComboR = submenu.Add(new MenuSliderButton("R", "Use R when heroes hit >= x", 2, 1, 5));
            menu.Add(submenu);
        }
    }

    public static class SeraphineHarassMenu
    {
        public static MenuBool HarassQ;
        public static MenuSlider HarassMana;

        public static void Initialize(Menu menu)
        {
            var submenu = new Menu("Harass", "Harass settings");
            HarassQ = submenu.Add(new MenuBool("Q", "Use Q"));
            // The default is 30, in a range of 0 to 100.
            HarassMana = submenu.Add(new MenuSlider("Mana", "Own mana ratio >= x%", 30, 0, 100));
            menu.Add(submenu);
        }
    }

    public static class SeraphineClearMenu
    {
        public static MenuBool LaneClearQ;
        public static MenuBool LaneClearE;
        public static MenuSlider LaneClearMana;
        public static MenuBool JungleClearQ;
        public static MenuBool JungleClearW;
        public static MenuBool JungleClearE;
        public static MenuSlider JungleClearMana;

        public static void Initialize(Menu menu)
        {
            var submenu = new Menu("FarmClear", "Farm clear settings");
            var laneMenu = submenu.Add(new Menu("LaneClear", "Lane clear settings"));
            LaneClearQ = laneMenu.Add(new MenuBool("LaneClearQ", "Use Q"));
            LaneClearE = laneMenu.Add(new MenuBool("LaneClearE", "Use E"));
            LaneClearMana = laneMenu.Add(new MenuSlider("LaneClearMana", "Own mana ratio >= x%", 30, 0, 100));
            var jungleMenu = submenu.Add(new Menu("JungleClear", "Jungle clear settings"));
            JungleClearQ = jungleMenu.Add(new MenuBool("JungleClearQ", "Use Q"));
            JungleClearW = jungleMenu.Add(new MenuBool("JungleClearW", "Use W when a monster attacks me"));
            JungleClearE = jungleMenu.Add(new MenuBool("JungleClearE", "Use E"));
            // Jungle clear starts at 5% mana, below lane clear's 30%.
            JungleClearMana = jungleMenu.Add(new MenuSlider("JungleClearMana", "Own mana ratio >= x%", 5, 0, 100));
            // The farm toggle goes inside this submenu, beside lane and jungle settings.
            SpellFarmManager.InitializeMenu(submenu);
            menu.Add(submenu);
        }
    }

    public static class SeraphineKillStealMenu
    {
        public static MenuBool KillStealQ;
        public static MenuBool KillStealE;

        public static void Initialize(Menu menu)
        {
            var submenu = new Menu("KillSteal", "Kill steal settings");
            KillStealQ = submenu.Add(new MenuBool("Q", "Use Q"));
            KillStealE = submenu.Add(new MenuBool("E", "Use E"));
            menu.Add(submenu);
        }
    }

    public static class SeraphineShieldMenu
    {
        public static MenuBool UseW;
        public static MenuSlider ManaThreshold;
        public static MenuList ModeList;
        private static Menu priorityMenu;
        private static Menu shieldMenu;

        public static void Initialize(Menu menu)
        {
            // Kept in fields so that GetPriority and GetHealthPercent can find each ally's entries
            // later. Calling those before Initialize fails on a null menu.
            shieldMenu = new Menu("Shield", "W shield settings");
            UseW = shieldMenu.Add(new MenuBool("W", "Use W"));
            ManaThreshold = shieldMenu.Add(new MenuSlider("Mana", "Own mana ratio >= x%", 10));
            // The default index 2 selects "Always".
            ModeList = shieldMenu.Add(new MenuList("Mode", "Mode: ", new[] { "Combo only", "When any key is activated", "Always" }, 2));
            priorityMenu = shieldMenu.Add(new Menu("Priority", "Hero priority"));
            priorityMenu.Add(new MenuSeparator("Note", "0 is off, 1 is minimum, 5 is maximum"));
            foreach (var ally in GameObjects.AllyHeroes)
            {
                // Allies with the same champion name share one slider and one submenu. The null
                // checks keep a second one from being added.
                if (priorityMenu[ally.CharacterName] == null)
                {
                    priorityMenu.Add(new MenuSlider(ally.CharacterName, ally.CharacterName, 1, 0, 5));
                }

                if (shieldMenu[ally.CharacterName] == null)
                {
                    var allyMenu = shieldMenu.Add(new Menu(ally.CharacterName, ally.CharacterName));
                    allyMenu.Add(new MenuBool("Enabled", "Enable"));
                    // W is allowed at 60% health or less by default.
                    allyMenu.Add(new MenuSlider("HealthPercent", "^ When target health ratio <= x%", 60));
                }
            }

            menu.Add(shieldMenu);
        }

        /// <summary>
        /// The ally's priority, 0 for an unknown hero.
        /// </summary>
        public static int GetPriority(AIHeroClient ally)
        {
            // A hero that was not an ally at Initialize has no slider, so it gets 0, the same as
            // off.
            return priorityMenu[ally.CharacterName]?.GetValue<MenuSlider>().Value ?? 0;
        }

        /// <summary>
        /// The ally's health threshold, -1 when it is disabled or an unknown hero.
        /// </summary>
        public static int GetHealthPercent(AIHeroClient ally)
        {
            var allyMenu = shieldMenu[ally.CharacterName];
            // -1 lies below every health percent, so a "health <= threshold" check never passes
            // for it.
            if (allyMenu == null || !allyMenu["Enabled"].GetValue<MenuBool>().Enabled)
            {
                return -1;
            }

            return allyMenu["HealthPercent"].GetValue<MenuSlider>().Value;
        }
    }

    public static class SeraphineMiscMenu
    {
        public static MenuKeyBind ManualEKey;
        public static MenuKeyBind ManualRKey;

        public static void Initialize(Menu menu)
        {
            var submenu = new Menu("Misc", "Misc settings");
            // Press binds are active only while the key is held.
            ManualEKey = submenu.Add(new MenuKeyBind("ManualE", "Manual E key", Keys.G, KeyBindType.Press));
            ManualRKey = submenu.Add(new MenuKeyBind("ManualR", "Manual R key", Keys.T, KeyBindType.Press));
            menu.Add(submenu);
        }
    }

    public static class SeraphinePredictionMenu
    {
        public static MenuList QHitchance;
        public static MenuList EHitchance;
        public static MenuList RHitchance;

        public static void Initialize(Menu menu)
        {
            var submenu = ChampionMenuExtensions.SetBitmapLogo(new Menu("Prediction", "Prediction settings"), ImageResources.PredictionBitmap());
            // The list order sets the hit chance: index i asks for (HitChance)(4 - i).
            QHitchance = submenu.Add(new MenuList("Q", "Q Hitchance", new[] { "Very High", "High", "Medium", "Low" }, 1));
            // E and R use the same list order and start at index 1, "High", like Q.
            EHitchance = submenu.Add(new MenuList("E", "E Hitchance", new[] { "Very High", "High", "Medium", "Low" }, 1));
            RHitchance = submenu.Add(new MenuList("R", "R Hitchance", new[] { "Very High", "High", "Medium", "Low" }, 1));
            menu.Add(submenu);
        }
    }

    public static class SeraphineAntiGapcloserMenu
    {
        public static MenuBool AntiGapcloserE;

        public static void Initialize(Menu menu)
        {
            // The E option goes into the submenu that GapcloserEvents.AddMenu returns, not
            // straight into the given menu.
            AntiGapcloserE = GapcloserEvents.AddMenu(menu).Add(new MenuBool("EAntiGapcloser", "Use E"));
        }
    }

    public static class SeraphineDrawMenu
    {
        public static MenuBool DrawQ;
        public static MenuBool DrawW;
        public static MenuBool DrawE;
        public static MenuBool DrawR;
        public static MenuBool OnlyReady;

        public static void Initialize(Menu menu)
        {
            var submenu = ChampionMenuExtensions.SetBitmapLogo(new Menu("Draw", "Draw settings"), ImageResources.DrawRangeBitmap());
            DrawQ = submenu.Add(new MenuBool("Q", "Show Q range"));
            DrawW = submenu.Add(new MenuBool("W", "Show W range"));
            DrawE = submenu.Add(new MenuBool("E", "Show E range"));
            DrawR = submenu.Add(new MenuBool("R", "Show R range"));
            OnlyReady = submenu.Add(new MenuBool("OnlyReady", "The range is only displayed when the skill can be released"));
            menu.Add(submenu);
        }
    }
}
