using EnsoulSharp.SDK.MenuUI;

/// <summary>
/// The farm toggle: whether spells are used to clear lanes and the jungle, and to harass while clearing.
/// </summary>
internal static class SpellFarmManager
{
    private static MenuKeyBind spellFarm;

    private static MenuBool spellHarass;

    public static void InitializeMenu(Menu menu)
    {
        spellFarm = menu.Add(new MenuKeyBind("SpellFarm", "Use spells to farm", Keys.J, KeyBindType.Toggle, true));
        spellHarass = menu.Add(new MenuBool("SpellHarass", "Harass enemies while farming"));
    }

    public static bool IsSpellFarmEnabled()
    {
        return spellFarm.Active;
    }

    public static bool CanHarass()
    {
        return spellHarass.Enabled;
    }
}
