using EnsoulSharp;

namespace MasterChampion.MyEvadeBlock
{
    /// <summary>
    /// How a blocked spell is recognised: by its name, or by the name of its special attack.
    /// </summary>
    public enum BlockSpellType
    {
        NormalTarget,
        SpecialDoCastBuffTarget
    }

    /// <summary>
    /// How an evade spell is cast.
    /// </summary>
    public enum EvadeCastType
    {
        TargetPosition
    }

    /// <summary>
    /// What an evade spell does.
    /// </summary>
    public enum EvadeSpellType
    {
        Invulnerability
    }

    /// <summary>
    /// A spell to block: ChampionName is the caster's champion, ParticleName the spell, SpellName the menu key.
    /// </summary>
    public class EvadeSpellData
    {
        public string SpellName;
        public string ChampionName;
        public string MissileName;
        public SpellSlot Slot;
        public BlockSpellType BlockType;
        public string Keywords;
        public string ParticleName;
    }

    /// <summary>
    /// A champion's own evade spell.
    /// </summary>
    public class EvadeSpellSettings
    {
        public EvadeCastType castType;
        public string championName;
        public bool requireNameMatch;
        public float detectionRadius;
        public EvadeSpellType spellKind;
        public string menuKey;
        public string displayName;
        public SpellSlot slot;
    }
}
