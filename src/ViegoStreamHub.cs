using System;
using System.Collections.Generic;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

/// <summary>
/// Viego: a module per enemy Kayle or Shyvana, run in combo while the player's spells carry that champion's names.
/// </summary>
internal sealed class ViegoStreamHub
{
    private readonly List<IStreamChannel> channels = new List<IStreamChannel>();

    public ViegoStreamHub()
    {
        var name = GameObjects.Player.CharacterName;
        var menu = ChampionMenuExtensions.SetPlayerChampionLogo(new Menu(name, DamageHelpers.GetChampionDisplayName(name), true));
        foreach (var hero in GameObjects.EnemyHeroes)
        {
            switch (hero.CharacterName)
            {
                case "Kayle":
                    channels.Add(new KayleModule(hero, menu));
                    break;
                case "Shyvana":
                    channels.Add(new ShyvanaModule(hero, menu));
                    break;
            }
        }

        Game.OnUpdate += OnUpdate;
    }

    private void OnUpdate(EventArgs args)
    {
        var spellbook = GameObjects.Player.Spellbook;
        SharedState.PrimaryLabel = spellbook.GetSpell(SpellSlot.Q).Name;
        SharedState.SecondaryLabel = spellbook.GetSpell(SpellSlot.W).Name;
        SharedState.TertiaryLabel = spellbook.GetSpell(SpellSlot.E).Name;
        foreach (var channel in channels)
        {
            if (!channel.IsOpen())
            {
                continue;
            }

            channel.Open();
            if (Orbwalker.ActiveMode == OrbwalkerMode.Combo)
            {
                channel.Send();
                channel.OnHarass();
                channel.Disconnect();
            }
        }
    }
}
