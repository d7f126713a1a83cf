using EnsoulSharp;
using EnsoulSharp.SDK;

/// <summary>
/// One of Aphelios' weapons: the Q it gives, with the weapon's name and type.
/// </summary>
internal sealed class ApheliosSpell : Spell
{
    private string weaponName;

    private ApheliosWeaponType weaponType;

    public ApheliosSpell(SpellSlot slot, float range = float.MaxValue) : base(slot, range)
    {
    }

    public enum ApheliosWeaponType
    {
        Calibrum,
        Severum,
        Gravitum,
        Infernum,
        Crescendum
    }

    public void SetWeaponName(string name)
    {
        weaponName = name;
    }

    public string GetWeaponName()
    {
        return weaponName;
    }

    public void SetWeaponType(ApheliosWeaponType type)
    {
        weaponType = type;
    }

    public ApheliosWeaponType GetWeaponType()
    {
        return weaponType;
    }

    /// <summary>
    /// Ready now, or ready within the given milliseconds by the spell's cooldown.
    /// </summary>
    public bool CanCastWithin(int milliseconds)
    {
        return Level > 0 && GameObjects.Player.Spellbook.GetSpell(Slot).CooldownExpires - Game.Time <= milliseconds / 1000f;
    }
}
