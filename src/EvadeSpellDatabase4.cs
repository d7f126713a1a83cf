using EnsoulSharp;
using MasterChampion.MyEvadeBlock;
using System.Collections.Generic;

static class EvadeSpellDatabase4
{
    public static List<EvadeSpellSettings> BuildEvadeSpells()
    {
        return new List<EvadeSpellSettings>
        {
            new EvadeSpellSettings
            {
                castType = EvadeCastType.TargetPosition,
                spellDisplayName = "Pantheon",
                requireNameMatch = true,
                detectionRadius = 50f,
                spellKind = EvadeSpellType.Invulnerability,
                menuKey = "PantheonE",
                scriptName = "潘森 E",
                slot = SpellSlot.E
            }
        };
    }
}
