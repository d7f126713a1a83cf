using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

/// <summary>
/// What a script shares with its helpers: the player, its spells, its combo menu and the orbwalker mode checks.
/// </summary>
internal abstract class OrbwalkerModeState
{
    public static Spell QSpell;

    public static Spell ExtendedQSpell;

    public static Spell ESpell;

    public static Spell SecondaryWSpell;

    public static Spell WSpell;

    public static Spell RSpell;

    public static Menu ComboMenu;

    public static AIHeroClient LocalPlayer => GameObjects.Player;

    public static bool IsComboActive()
    {
        return Orbwalker.ActiveMode == OrbwalkerMode.Combo;
    }

    public static bool IsHarassAllowed()
    {
        return Orbwalker.ActiveMode == OrbwalkerMode.Harass;
    }

    /// <summary>
    /// Lane clear also wants the farm toggle on.
    /// </summary>
    public static bool IsLaneClearAllowed()
    {
        return Orbwalker.ActiveMode == OrbwalkerMode.LaneClear && SpellFarmManager.IsSpellFarmEnabled();
    }
}
