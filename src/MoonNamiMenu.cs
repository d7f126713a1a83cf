using System.Collections.Generic;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

internal static class MoonNamiMenu
{
	public static void CreateMenu()
	{
		Menu menu = ChampionMenuExtensions.SetPlayerChampionLogo(new Menu(GameObjects.Player.CharacterName, "Moon Nami", true));
		PredictionMenu.Initialize(menu);
		WHealMenu.Initialize(menu);
		SpellUpMenu.Initialize(menu);
		ComboMenu.Initialize(menu);
		HarassMenu.Initialize(menu);
		AntiGapcloserMenu.Initialize(menu);
		MiscMenu.Initialize(menu);
		DrawMenu.Initialize(menu);
		PermaShow.AddPermashow(MiscMenu.manualRKey);
	}

	public static class ComboMenu
	{
		private static Menu comboRoot;

		private static Menu rTargetsMenu;

		public static MenuBool useQ;

		public static MenuBool useW;

		public static MenuBool useE;

		public static MenuBool useR;

		public static MenuSliderButton rAoeMinHits;

		public static void Initialize(Menu root)
		{
			comboRoot = new Menu("Combo", "Combo settings");
			useQ = new MenuBool("Q", "Use Q", defaultValue: true);
			useW = new MenuBool("W", "Use W", defaultValue: false);
			useE = new MenuBool("E", "Use E");
			rAoeMinHits = new MenuSliderButton("RAoE", "Use R when minimum number of hits >= x", 3, 1, 5);
			rTargetsMenu = new Menu("RTargets", "R targets settings");
			useR = new MenuBool("R", "Use R");
			rTargetsMenu.Add(useR);
			comboRoot.Add(useQ);
			comboRoot.Add(useW);
			comboRoot.Add(useE);
			comboRoot.Add(rAoeMinHits);
			comboRoot.Add(rTargetsMenu);
			foreach (AIHeroClient enemyHero in GameObjects.EnemyHeroes)
			{
				if (rTargetsMenu[enemyHero.CharacterName] == null)
				{
					Menu menu = new Menu(enemyHero.CharacterName, enemyHero.CharacterName);
					menu.Add(new MenuBool("Enabled", "Enable"));
					menu.Add(new MenuList("Mode", "^ Mode: ", new string[2] { "Always", "Killable" }, 1));
					rTargetsMenu.Add(menu);
				}
			}
			root.Add(comboRoot);
		}

		public static int GetRTargetMode(AIHeroClient target)
		{
			if (target != null && target.IsValid)
			{
				if (rTargetsMenu?[target.CharacterName] == null)
				{
					return -1;
				}
				if (rTargetsMenu[target.CharacterName]["Enabled"] == null || !rTargetsMenu[target.CharacterName]["Enabled"].GetValue<MenuBool>().Enabled)
				{
					return -1;
				}
				if (rTargetsMenu[target.CharacterName]["Mode"] == null)
				{
					return -1;
				}
				return rTargetsMenu[target.CharacterName]["Mode"].GetValue<MenuList>().Index;
			}
			return -1;
		}
	}

	public static class PredictionMenu
	{
		public static MenuList qHitChance;

		public static MenuList rHitChance;

		public static void Initialize(Menu root)
		{
			Menu menu = ChampionMenuExtensions.SetBitmapLogo(new Menu("Prediction", "Prediction settings"), ImageResources.PredictionBitmap());
			qHitChance = new MenuList("Q", "Q Hitchance", new string[4] { "Very High", "High", "Medium", "Low" });
			rHitChance = new MenuList("R", "R Hitchance", new string[4] { "Very High", "High", "Medium", "Low" }, 1);
			menu.Add(qHitChance);
			menu.Add(rHitChance);
			root.Add(menu);
		}
	}

	public static class MiscMenu
	{
		public static MenuBool useQInterrupt;

		public static MenuBool supportMode;

		public static MenuKeyBind manualRKey;

		public static void Initialize(Menu root)
		{
			Menu menu = new Menu("Misc", "Misc settings");
			useQInterrupt = new MenuBool("QInterruptSpell", "Auto Q interrupt skill");
			manualRKey = new MenuKeyBind("SemiR", "Manual R key", Keys.T, KeyBindType.Toggle);
			supportMode = new MenuBool("SupportMode", "Support mode");
			menu.Add(useQInterrupt);
			menu.Add(manualRKey);
			menu.Add(supportMode);
			root.Add(menu);
		}
	}

	public static class SpellUpMenu
	{
		private static Menu spellUpRoot;

		public static Menu priorityMenu;

		public static MenuBool enabled;

		public static MenuBool specialAttack;

		private static readonly HashSet<string> adcHeroes = new HashSet<string>
		{
			"Akshan", "Aphelios", "Ashe", "Caitlyn", "Draven", "Ezreal", "Jhin", "Jinx", "Kaisa", "KogMaw",
			"Lucian", "MissFortune", "Samira", "Sivir", "Tristana", "Twitch", "Varus", "Vayne", "Xayah"
		};

		public static void Initialize(Menu root)
		{
			spellUpRoot = root.Add(new Menu("SpellUp", "E accelerate target (when teammate is on A enemy)"));
			priorityMenu = spellUpRoot.Add(new Menu("SpellUpPriority", "Hero priority"));
			priorityMenu.Add(new MenuSeparator("Note", "0 is off, 1 is minimum, 5 is maximum"));
			foreach (AIHeroClient allyHero in GameObjects.AllyHeroes)
			{
				if (priorityMenu[allyHero.CharacterName] == null)
				{
					priorityMenu.Add(new MenuSlider(allyHero.CharacterName, allyHero.CharacterName, adcHeroes.Contains(allyHero.CharacterName) ? 5 : 0, 0, 5));
				}
			}
			enabled = spellUpRoot.Add(new MenuBool("Enabled", "Enable"));
			specialAttack = spellUpRoot.Add(new MenuBool("SpecialAttack", "When teammates are releasing some special attacks (Big Mouth W, Mouse R, etc.), it will auto speed up E"));
		}
	}

	public static class WHealMenu
	{
		private static Menu wHealRoot;

		public static MenuBool useW;

		public static MenuList mode;

		public static MenuSlider manaSlider;

		public static void Initialize(Menu root)
		{
			wHealRoot = new Menu("WHeal", "W settings");
			useW = new MenuBool("W", "Use W");
			manaSlider = new MenuSlider("Mana", "Own mana ratio >= x%", 10);
			mode = new MenuList("Mode", "Mode: ", new string[3] { "Combo only", "When any key is activated", "Always" }, 2);
			wHealRoot.Add(useW);
			wHealRoot.Add(manaSlider);
			wHealRoot.Add(mode);
			foreach (AIHeroClient allyHero in GameObjects.AllyHeroes)
			{
				if (wHealRoot[allyHero.CharacterName] == null)
				{
					Menu menu = new Menu(allyHero.CharacterName, allyHero.CharacterName);
					menu.Add(new MenuBool("Enabled", "Enable"));
					menu.Add(new MenuSlider("HealthPercent", "^ When target health ratio <= x%", 60));
					wHealRoot.Add(menu);
				}
			}
			root.Add(wHealRoot);
		}

		public static int GetHealthPercent(AIHeroClient target)
		{
			if (target != null && target.IsValid && wHealRoot != null)
			{
				if (wHealRoot[target.CharacterName] == null)
				{
					return -1;
				}
				if (wHealRoot[target.CharacterName]["Enabled"] == null || !wHealRoot[target.CharacterName]["Enabled"].GetValue<MenuBool>().Enabled)
				{
					return -1;
				}
				if (wHealRoot[target.CharacterName]["HealthPercent"] == null)
				{
					return -1;
				}
				return wHealRoot[target.CharacterName]["HealthPercent"].GetValue<MenuSlider>().Value;
			}
			return -1;
		}
	}

	public static class HarassMenu
	{
		public static MenuBool useQ;

		public static MenuBool useW;

		public static MenuBool useE;

		public static MenuSlider manaSlider;

		public static void Initialize(Menu root)
		{
			Menu menu = new Menu("Harass", "Harass settings");
			useQ = new MenuBool("Q", "Use Q");
			useW = new MenuBool("W", "Use W");
			useE = new MenuBool("E", "Use E", defaultValue: false);
			manaSlider = new MenuSlider("Mana", "Own mana ratio >= x%", 30);
			menu.Add(useQ);
			menu.Add(useW);
			menu.Add(useE);
			menu.Add(manaSlider);
			root.Add(menu);
		}
	}

	public static class DrawMenu
	{
		public static MenuBool showQRange;

		public static MenuBool showWRange;

		public static MenuBool showERange;

		public static MenuBool showRRange;

		public static MenuBool onlyReady;

		public static void Initialize(Menu root)
		{
			Menu menu = ChampionMenuExtensions.SetBitmapLogo(new Menu("Draw", "Draw settings"), ImageResources.DrawRangeBitmap());
			showQRange = new MenuBool("Q", "Show Q range");
			showWRange = new MenuBool("W", "Show W range");
			showERange = new MenuBool("E", "Show E range");
			showRRange = new MenuBool("R", "Show R range");
			onlyReady = new MenuBool("OnlyReady", "The range is only displayed when the skill can be released");
			menu.Add(showQRange);
			menu.Add(showWRange);
			menu.Add(showERange);
			menu.Add(showRRange);
			menu.Add(onlyReady);
			root.Add(menu);
		}
	}

	public static class AntiGapcloserMenu
	{
		public static MenuBool useQ;

		public static void Initialize(Menu root)
		{
			Menu menu = GapcloserEvents.AddMenu(root);
			useQ = new MenuBool("QAntiGapcloser", "Use Q");
			menu.Add(useQ);
		}
	}
}
