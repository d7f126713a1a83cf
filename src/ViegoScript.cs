/*
 * Builds one combo module for each enemy Kayle or Shyvana under a root menu titled with the
 * player's champion. On every game update it first refreshes the shared Q, W and E names, then
 * runs each module that reports itself active.
 */
using System;
using System.Collections.Generic;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

/// <summary>
/// Viego: a module per enemy Kayle or Shyvana, run in combo while the player's spells carry that champion's names.
/// </summary>
internal sealed class ViegoScript
{
    private readonly List<IChampionModule> modules = new List<IChampionModule>();

    public ViegoScript()
    {
        var name = GameObjects.Player.CharacterName;
        var menu = ChampionMenuExtensions.SetPlayerChampionLogo(new Menu(name, DamageHelpers.GetChampionDisplayName(name), true));
        // Enemies of other champions get no module, and two enemy Kayles would each get their own
        // module.
        foreach (var hero in GameObjects.EnemyHeroes)
        {
            switch (hero.CharacterName)
            {
                case "Kayle":
                    modules.Add(new KayleModule(hero, menu));
                    break;
                case "Shyvana":
                    modules.Add(new ShyvanaModule(hero, menu));
                    break;
            }
        }

        Game.OnUpdate += OnUpdate;
    }

    private void OnUpdate(EventArgs args)
    {
        var spellbook = GameObjects.Player.Spellbook;
        // The names are written before any module runs, so a module that reads SharedState during
        // this update sees the player's current spells.
        SharedState.QName = spellbook.GetSpell(SpellSlot.Q).Name;
        SharedState.WName = spellbook.GetSpell(SpellSlot.W).Name;
        SharedState.EName = spellbook.GetSpell(SpellSlot.E).Name;
        foreach (var module in modules)
        {
            if (!module.IsActive())
            {
                continue;
            }

            // Hit chances are applied for every active module on every update, even outside combo;
            // in combo the casts follow in Q, W, E order.
            module.ApplyHitChances();
            if (Orbwalker.ActiveMode == OrbwalkerMode.Combo)
            {
                module.ComboQ();
                module.ComboW();
                module.ComboE();
            }
        }
    }
}
