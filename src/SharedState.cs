using EnsoulSharp.SDK;

/// <summary>
/// The player's current Q, W and E names and the hit chances the modules copy into their spells.
/// </summary>
internal static class SharedState
{
    public static string PrimaryLabel;

    public static string SecondaryLabel;

    public static string TertiaryLabel;

    public static HitChance DefaultHitChance = HitChance.High;

    public static HitChance ComboHitChance = HitChance.High;

    public static HitChance HarassHitChance = HitChance.High;
}
