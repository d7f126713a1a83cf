using System.Collections.Generic;
using EnsoulSharp;
using SharpDX;
using MasterChampion.MyEvadeBlock;

static class BlockSpellDatabase
{
    public static List<EvadeSpellData> BuildBlockSpells()
    {
        return new List<EvadeSpellData>
        {
            new EvadeSpellData
            {
                SpellName = "Alistar",
                ChampionName = "AlistarW",
                MissileName = "W",
                Slot = SpellSlot.W,
                BlockType = BlockSpellType.NormalTarget,
                ParticleName = "Headbutt"
            },
            new EvadeSpellData
            {
                SpellName = "Alistar",
                ChampionName = "AlistarE",
                MissileName = "E",
                Slot = SpellSlot.E,
                BlockType = BlockSpellType.SpecialDoCastBuffTarget,
                Keywords = "alistareattack",
                ParticleName = "AlistarE"
            }
        };
    }
}
