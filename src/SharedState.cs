using EnsoulSharp.SDK;

/// <summary>
/// The player's current Q, W and E names and the hit chances the modules copy into their spells.
/// </summary>
internal static class SharedState
{
    public static string QName;

    public static string WName;

    public static string EName;

    public static HitChance QHitChance = HitChance.High;

    public static HitChance WHitChance = HitChance.High;

    public static HitChance EHitChance = HitChance.High;
}
