/*
 * Each test runs a text scenario that places Viego and an enemy, optionally renames the player's
 * spells after that enemy's, switches to combo mode and ticks, then checks the printed menu and
 * cast lines. The enemy-specific module acts only once those names are present.
 */
using System.Linq;
using Xunit;

public class ViegoTests
{
    [Fact]
    public void KayleModuleCastsInComboWhileViegosSpellsCarryHerNames()
    {
        // Exactly one cast line appears, so the first tick, before Q is named KayleQ, casts
        // nothing.
        var output = Run.Scenario("player Viego 0 0", "enemy Kayle 700 0", "mode Combo", "tick", "spell player Q KayleQ", "tick");

        Assert.Equal(new[] { "menu Viego/Kayle/ComboQ = true", "menu Viego/Kayle/ComboE = true", "cast Q at 700 0" }, output.Trim().Split('\n'));
        Assert.Contains("cast E", Run.Scenario("player Viego 0 0", "enemy Kayle 400 0", "spell player E KayleE", "mode Combo", "tick"));
    }

    [Fact]
    public void ShyvanaModuleOpensOnlyOnHerNamesAndItsEIsStoppedByAWall()
    {
        // Places Shyvana at the given "x y", inserts the extra lines, then always ends with combo
        // mode and one tick.
        string Combo(string at, params string[] lines) =>
            Run.Scenario(new[] { "player Viego 0 0", "enemy Shyvana " + at }.Concat(lines).Concat(new[] { "mode Combo", "tick" }).ToArray());
        var herWAndE = new[] { "spell player W ShyvanaW", "spell player E ShyvanaE" };

        // A Kayle spell name does not open the Shyvana module.
        Assert.DoesNotContain("cast", Combo("300 0", "spell player Q KayleQ"));
        Assert.Contains("cast W", Combo("300 0", herWAndE));
        Assert.Contains("cast E at 800 0", Combo("800 0", herWAndE));
        // Adding a wall line between the player and the target at 800 0 suppresses the E cast.
        Assert.DoesNotContain("cast E", Combo("800 0", herWAndE.Append("wall 400 0 50").ToArray()));
        Assert.Contains("cast Q", Combo("500 0", "spell player Q ShyvanaQ"));
    }
}
