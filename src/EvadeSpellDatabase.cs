using EnsoulSharp;
using MasterChampion.MyEvadeBlock;
using System.Collections.Generic;

static class EvadeSpellDatabase
{
    public static List<EvadeSpellSettings> BuildEvadeSpells()
    {
        // A new list is built on every call, so changes to one caller's list do not reach others.
        return new List<EvadeSpellSettings>
        {
            new EvadeSpellSettings
            {
                castType = EvadeCastType.TargetPosition,
                championName = "Pantheon",
                requireNameMatch = true,
                detectionRadius = 50f,
                spellKind = EvadeSpellType.Invulnerability,
                menuKey = "PantheonE",
                displayName = "潘森 E",
                slot = SpellSlot.E
            }
        };
    }
}
