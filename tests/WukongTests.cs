/*
 * Checks that MonkeyKing's menu is built from scenario output, and that the spell blocker casts
 * the player's E at an enemy caster when a listed spell targets the player. Blocker entries appear
 * only for enemies.
 */
using System.IO;
using EnsoulSharp;
using EnsoulSharp.SDK.MenuUI;
using SharpDX;
using Xunit;

public class WukongTests
{
    [Fact]
    public void StartBuildsTheMenuWithTheBlockerEntriesOfEnemiesOnly()
    {
        // Although the scenario sets AlistarW to true and Alistar then casts Headbutt on the
        // player, the output reports the entry as false and has no cast line.
        var output = Run.Scenario("player MonkeyKing 0 0", "enemy Alistar 300 0", "menu MonkeyKing/SpellBlocker/AlistarW true", "cast Alistar Headbutt on player");

        Assert.Contains("menu MonkeyKing/Combo/RAoE = true 3", output);
        Assert.Contains("menu MonkeyKing/FarmClear/JungleClear/JungleClearMana = 5", output);
        Assert.Contains("menu MonkeyKing/FarmClear/SpellFarm = true", output);
        Assert.Contains("menu MonkeyKing/KillSteal/E = true", output);
        Assert.Contains("menu MonkeyKing/Draw/OnlyReady = true", output);
        Assert.Contains("menu MonkeyKing/SpellBlocker/AlistarW = false", output);
        Assert.Contains("menu MonkeyKing/SpellBlocker/AlistarE = false", output);
        Assert.DoesNotContain("cast", output);
        // Zed gets no SpellBlocker entry.
        Assert.DoesNotContain("SpellBlocker", Run.Scenario("player MonkeyKing 0 0", "enemy Zed 300 0"));
    }

    [Fact]
    public void BlockerCastsThePlayersEvadeSpellTowardTheCaster()
    {
        // The scenario only sets up the units here; the blocker is initialized directly on a fresh
        // menu, and output is redirected so only its casts are captured.
        Run.Scenario("player Pantheon 0 0", "ally Garen 100 0", "enemy Alistar 300 400");
        var menu = new Menu("Test", "Test");
        SpellBlocker.Initialize(menu, true);
        var output = new StringWriter();
        Host.Output = output;
        var alistar = Host.Find("Alistar");

        Host.Cast(alistar, "Headbutt", Host.Find("player"));
        // Headbutt and alistareattack each produce the same E cast at Alistar's position, 300 400.
        Host.Cast(alistar, "alistareattack", Host.Find("player"));
        Assert.Equal("cast E at 300 400\ncast E at 300 400\n", output.ToString().Replace("\r", ""));

        // Clearing the buffer lets the final assertion see only the later casts.
        output.GetStringBuilder().Clear();
        // Headbutt aimed at Garen casts nothing, and once AlistarW is disabled, Headbutt on the
        // player casts nothing either.
        Host.Cast(alistar, "Headbutt", Host.Find("Garen"));
        menu["SpellBlocker"]["AlistarW"].GetValue<MenuBool>().Enabled = false;
        Host.Cast(alistar, "Headbutt", Host.Find("player"));
        Assert.Equal("", output.ToString());
    }
}
