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
                SpellName = "AlistarW",
                ChampionName = "Alistar",
                MissileName = "W",
                Slot = SpellSlot.W,
                BlockType = BlockSpellType.NormalTarget,
                ParticleName = "Headbutt"
            },
            new EvadeSpellData
            {
                SpellName = "AlistarE",
                ChampionName = "Alistar",
                MissileName = "E",
                Slot = SpellSlot.E,
                BlockType = BlockSpellType.SpecialDoCastBuffTarget,
                Keywords = "alistareattack",
                ParticleName = "AlistarE"
            }
        };
    }
}
