using System.Collections.Generic;
using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using MasterChampion.MyEvadeBlock;

/// <summary>
/// Casts the player's evade spell when an enemy's listed spell is cast at the player.
/// </summary>
internal static class SpellBlocker
{
    private static List<(EvadeSpellData Data, MenuBool Toggle)> entries;

    private static EvadeSpellSettings evadeSpell;

    /// <summary>
    /// Adds a toggle per listed spell of the enemies in this game, with the given default.
    /// </summary>
    public static void Initialize(Menu menu, bool enabled)
    {
        var submenu = menu.Add(new Menu("SpellBlocker", "Spell blocker"));
        entries = BlockSpellDatabase.BuildBlockSpells()
            .Where(s => GameObjects.EnemyHeroes.Any(h => h.CharacterName == s.ChampionName))
            .Select(s => (s, submenu.Add(new MenuBool(s.SpellName, "Block " + s.ChampionName + " " + s.MissileName, enabled))))
            .ToList();
        evadeSpell = EvadeSpellDatabase.BuildEvadeSpells().FirstOrDefault(s => s.championName == GameObjects.Player.CharacterName);
        AIBaseClient.OnProcessSpellCast += OnProcessSpellCast;
    }

    private static void OnProcessSpellCast(AIBaseClient sender, AIBaseClientProcessSpellCastEventArgs args)
    {
        var blocked = entries.Any(e => e.Toggle.Enabled && sender.CharacterName == e.Data.ChampionName
            && args.SData.Name == (e.Data.BlockType == BlockSpellType.NormalTarget ? e.Data.ParticleName : e.Data.Keywords));
        if (!blocked || evadeSpell == null || args.Target?.IsMe != true)
        {
            return;
        }

        var spell = new Spell(evadeSpell.slot);
        if (spell.IsReady() && evadeSpell.castType == EvadeCastType.TargetPosition)
        {
            spell.Cast(sender.Position);
        }
    }
}
