using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;

/// <summary>
/// Aphelios' five weapons, and which of them he holds.
/// </summary>
internal static class ApheliosHelper
{
    private const string OffHandBuff = "ApheliosOffHandBuff";

    public static ApheliosSpell Calibrum;

    public static ApheliosSpell Severum;

    public static ApheliosSpell Infernum;

    public static ApheliosSpell Crescendum;

    public static ApheliosSpell Gravitum;

    private static ApheliosSpell[] Weapons => new[] { Calibrum, Severum, Infernum, Crescendum, Gravitum };

    /// <summary>
    /// The weapon whose name is in the player's Q spell name (ApheliosInfernumQ: Infernum).
    /// </summary>
    public static ApheliosSpell GetQWeapon()
    {
        var qName = GameObjects.Player.Spellbook.GetSpell(SpellSlot.Q).Name ?? string.Empty;
        return Weapons.FirstOrDefault(w => w != null && qName.Contains(w.GetWeaponName()));
    }

    /// <summary>
    /// The off-hand weapon, from the player's ApheliosOffHandBuff&lt;Weapon&gt; buff; null when none.
    /// </summary>
    public static ApheliosSpell GetCurrentWeapon()
    {
        var buff = GameObjects.Player.Buffs.FirstOrDefault(b => b.Name.StartsWith(OffHandBuff));
        return buff == null ? null : Weapons.FirstOrDefault(w => w != null && buff.Name.Substring(OffHandBuff.Length) == w.GetWeaponName());
    }
}
