/*
 * Runs Seraphine scenarios and compares the casts and moves they print. The checks cover combo R
 * gated by the number of heroes hit, the harass and lane clear gates, and the W shield by mode and
 * health. They also cover kill steal against magic resist, the hit chance from the menu, the
 * manual E key, gapcloser and monster reactions, and the range circles drawn.
 */
using System.IO;
using System.Linq;
using EnsoulSharp;
using Xunit;

public class SeraphineTests
{
    /// <summary>The casts and moves the host printed, in order.</summary>
    private static string[] Actions(string output)
    {
        return output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("cast") || l.StartsWith("move")).ToArray();
    }

    private static string[] Seraphine(params string[] lines)
    {
        return Actions(Run.Scenario(lines));
    }

    [Fact]
    public void ComboCastsRWhenEnoughHeroesAreHitThenEAndQ()
    {
        var actions = Seraphine("player Seraphine 0 0", "enemy Ahri 600 0", "mode Combo", "menu Seraphine/Combo/R 1", "tick", "menu Seraphine/Combo/R 3", "tick");

        // The first tick, with R needing one hero, casts R, E and Q; the second, with R needing
        // three, casts only E and Q.
        Assert.Equal(new[] { "cast R at 600 0", "cast E at 600 0", "cast Q at 600 0", "cast E at 600 0", "cast Q at 600 0" }, actions);
        // With Jinx walking across the map and Ahri at 1500, only R is expected, at Ahri's
        // position.
        Assert.Equal(new[] { "cast R at 1500 0" }, Seraphine("player Seraphine 0 0", "ally Jinx 1000 300 to=1000,-2000", "enemy Ahri 1500 0", "mode Combo", "menu Seraphine/Combo/R 1", "tick"));
    }

    [Fact]
    public void HarassAndLaneClearKeepTheirGates()
    {
        string[] minions = { "minion 500 0", "minion 520 30", "minion 540 -20", "mode LaneClear" };

        // Mana 20 gives no harass cast, while mana 50 gives the Q.
        Assert.Empty(Seraphine("player Seraphine 0 0 mana=20", "enemy Ahri 600 0", "mode Harass", "tick"));
        Assert.Equal(new[] { "cast Q at 600 0" }, Seraphine("player Seraphine 0 0 mana=50", "enemy Ahri 600 0", "mode Harass", "tick"));
        // Q goes to the first minion, and E goes to 1300 0, on the line from the player through
        // that minion.
        Assert.Equal(new[] { "cast Q at 500 0", "cast E at 1300 0" }, Seraphine(minions.Prepend("player Seraphine 0 0").Append("tick").ToArray()));
        Assert.Empty(Seraphine(minions.Prepend("player Seraphine 0 0").Append("menu Seraphine/FarmClear/SpellFarm false").Append("tick").ToArray()));
        // One minion alone draws no spell, but with the stage 2 echo buff it draws two actions.
        Assert.Empty(Seraphine("player Seraphine 0 0", "minion 500 0", "mode LaneClear", "tick"));
        Assert.Equal(2, Seraphine("player Seraphine 0 0", "minion 500 0", "buff player SeraphinePassiveEchoStage2", "mode LaneClear", "tick").Length);
    }

    [Fact]
    public void ShieldGoesToAHurtAllyUnderAttackInTheModesAllowed()
    {
        // Ahri's attack on Jinx is raised before the tick, and only bare W casts are kept.
        string[] Shield(string health, int modeIndex, string mode) => Seraphine("player Seraphine 0 0", $"ally Jinx 300 0 hp={health}", "enemy Ahri 2000 0",
            $"menu Seraphine/Shield/Mode {modeIndex}", $"mode {mode}", "cast Ahri AhriBasicAttack on Jinx", "tick").Where(a => a == "cast W").ToArray();

        // Mode index 2 shields with no orbwalker mode, index 0 only in Combo, and index 1 in
        // Harass but not with no mode; at full health no shield is expected.
        Assert.Single(Shield("20", 2, "None"));
        Assert.Empty(Shield("100", 2, "None"));
        Assert.Empty(Shield("20", 0, "Harass"));
        Assert.Single(Shield("20", 0, "Combo"));
        Assert.Empty(Shield("20", 1, "None"));
        Assert.Single(Shield("20", 1, "Harass"));
    }

    [Fact]
    public void KillStealOnlyWhenDamageBeatsEffectiveHealth()
    {
        Assert.Equal(new[] { "cast Q at 900 0", "cast E at 900 0" }, Seraphine("player Seraphine 0 0", "enemy Ahri 900 0 hp=5", "tick"));

        Run.Scenario("player Seraphine 0 0", "enemy Ahri 900 0 hp=5", "menu Seraphine/Draw/Q false");
        // Raising Ahri's magic resist to 200 must stop the kill steal, and the one extra tick is
        // captured on its own.
        Host.Find("Ahri").SpellBlock = 200;
        var output = new StringWriter();
        Host.Output = output;
        Host.Tick();
        Assert.Empty(Actions(output.ToString()));
    }

    [Fact]
    public void HitChanceComesFromTheMenuIndex()
    {
        string[] Combo(int index) => Seraphine("player Seraphine 0 0", "enemy Ahri 600 0 to=600,600", "menu Seraphine/Combo/E false",
            "menu Seraphine/Combo/R false", $"menu Seraphine/Prediction/Q {index}", "tick", "mode Combo", "tick");

        // The target walks toward 600 600, so the stub prediction gives High; index 0 is expected
        // to cast nothing and index 1 to cast once.
        Assert.Empty(Combo(0));
        Assert.Single(Combo(1));
    }

    [Fact]
    public void KeysGapclosersMonstersAndDrawing()
    {
        // The manual E key first moves the player to 0 0 and then casts E at Ahri.
        Assert.Equal(new[] { "move to 0 0", "cast E at 900 0" }, Seraphine("player Seraphine 0 0", "enemy Ahri 900 0", "menu Seraphine/Misc/ManualE true", "tick"));
        Assert.Equal(new[] { "cast E at 100 0" }, Seraphine("player Seraphine 0 0", "enemy Ahri 900 0", "dash Ahri 100 0"));
        Assert.Empty(Seraphine("player Seraphine 0 0", "enemy Vayne 900 0", "dash Vayne 100 0"));
        Assert.Equal(new[] { "cast W" }, Seraphine("player Seraphine 0 0", "monster SRU_Krug 300 0", "mode LaneClear", "cast SRU_Krug SRU_KrugAttack on player"));

        var drawing = Run.Scenario("player Seraphine 0 0", "tick");
        // The default drawing prints four range circles around the player.
        Assert.Equal(new[] { "circle 0 0 r=1200", "circle 0 0 r=800", "circle 0 0 r=1300", "circle 0 0 r=1200" },
            drawing.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("circle")));
    }
}
