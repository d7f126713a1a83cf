/*
 * Checks the Nami menu in three ways. The first test checks the entries written at start for each
 * ally and enemy. The second checks that a player of another champion gets no script and that a
 * bad number is reported with its line. The third checks that the lookups give the configured
 * value or -1.
 */
using EnsoulSharp;
using EnsoulSharp.SDK;
using Xunit;

public class NamiTests
{
    [Fact]
    public void StartBuildsTheMenuWithAnEntryPerAllyAndEnemy()
    {
        var output = Run.Scenario("player Nami 0 0", "ally Jinx 100 0", "ally Braum 200 0", "enemy Ahri 3000 0", "enemy Zed 3100 0");

        // Expected defaults are a W heal threshold of 60, spell-up priority 5 for Jinx and 0 for
        // Braum, and Killable as the R mode of each enemy.
        Assert.Contains("menu Nami/WHeal/Jinx/HealthPercent = 60", output);
        Assert.Contains("menu Nami/WHeal/Braum/Enabled = true", output);
        Assert.Contains("menu Nami/SpellUp/SpellUpPriority/Jinx = 5", output);
        Assert.Contains("menu Nami/SpellUp/SpellUpPriority/Braum = 0", output);
        Assert.Contains("menu Nami/Combo/RTargets/Ahri/Mode = Killable", output);
        Assert.Contains("menu Nami/Combo/RTargets/Zed/Mode = Killable", output);
        Assert.Contains("menu Nami/Misc/SemiR = false", output);
        Assert.Contains("permashow Manual R key = false", output);
    }

    [Fact]
    public void OtherChampionGetsNoScriptAndBadLinesAreReported()
    {
        var output = Run.Scenario("player Ahri 0 0", "enemy Zed x 0", "tick 2");

        Assert.Equal("line 2: The input string 'x' was not in a correct format.", output.Trim());
    }

    [Fact]
    public void LookupsGiveTheConfiguredValueOrMinusOne()
    {
        Run.Scenario("player Nami 0 0", "ally Jinx 100 0", "enemy Ahri 3000 0", "enemy Zed 3100 0",
            "menu Nami/Combo/RTargets/Ahri/Mode 0", "menu Nami/Combo/RTargets/Zed/Enabled false",
            "menu Nami/WHeal/Jinx/HealthPercent 40", "menu Nami/WHeal/Nami/Enabled false");
        var ahri = (AIHeroClient)Host.Find("Ahri");
        var stranger = new AIHeroClient { CharacterName = "Lux" };

        Assert.Equal(0, MoonNamiMenu.ComboMenu.GetRTargetMode(ahri));
        // A disabled entry, a hero with no entry and the player's own disabled entry all give -1.
        Assert.Equal(-1, MoonNamiMenu.ComboMenu.GetRTargetMode((AIHeroClient)Host.Find("Zed")));
        Assert.Equal(-1, MoonNamiMenu.ComboMenu.GetRTargetMode(stranger));
        Assert.Equal(40, MoonNamiMenu.WHealMenu.GetHealthPercent((AIHeroClient)Host.Find("Jinx")));
        Assert.Equal(-1, MoonNamiMenu.WHealMenu.GetHealthPercent(GameObjects.Player));
        Assert.Equal(-1, MoonNamiMenu.WHealMenu.GetHealthPercent(stranger));
    }
}
