/*
 * Runs short Aphelios scenarios with a chosen main-hand weapon and checks the cast and text lines
 * they print. The checks cover Q after attacks for Infernum and Severum, Q on a dash for Gravitum,
 * and Q in range after a weapon switch for Calibrum. The last test checks the weapon text and the
 * cooldown query.
 */
using System.Linq;
using EnsoulSharp;
using Xunit;

public class ApheliosTests
{
    private static string[] Aphelios(string qWeapon, params string[] lines)
    {
        var output = Run.Scenario(new[] { "player Aphelios 0 0", $"spell player Q Aphelios{qWeapon}Q" }.Concat(lines).ToArray());
        // Keeps only cast and text lines, so moves, circles and menu lines never enter the
        // expected arrays.
        return output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("cast") || l.StartsWith("text")).ToArray();
    }

    [Fact]
    public void InfernumQAfterAnAttackOnAHeroInCombo()
    {
        // Expects one Q at Ahri's position while Severum is the off-hand, and nothing for the
        // later minion attack; without that off-hand buff the same attack on Ahri gives nothing.
        Assert.Equal(new[] { "cast Q at 500 0" }, Aphelios("Infernum", "buff player ApheliosOffHandBuffSeverum", "enemy Ahri 500 0", "minion 300 0",
            "mode Combo", "attack Ahri", "attack Minion1"));
        Assert.Empty(Aphelios("Infernum", "enemy Ahri 500 0", "mode Combo", "attack Ahri"));
    }

    [Fact]
    public void JungleQAfterAnAttackOnASmallMonsterOnlyWithMana()
    {
        string[] monsters = { "monster SRU_KrugMini 300 0", "monster SRU_Krug 300 100", "monster Sru_Crab 300 -100", "mode LaneClear" };

        // Three monster attacks in a row are expected to give a single Q.
        Assert.Equal(new[] { "cast Q" }, Aphelios("Severum", monsters.Concat(new[] { "attack SRU_Krug", "attack Sru_Crab", "attack SRU_KrugMini" }).ToArray()));
        // Mana set to 40 under a JungleClearQ gate of 50 gives no cast, and so does turning
        // SpellFarm off.
        Assert.Empty(Aphelios("Severum", monsters.Append("menu Aphelios/Severum/JungleClearQ 50").Append("attack SRU_KrugMini").Prepend("player Aphelios 0 0 mana=40").ToArray()));
        Assert.Empty(Aphelios("Severum", monsters.Append("menu Aphelios/SpellFarm false").Append("attack SRU_KrugMini").ToArray()));
    }

    [Fact]
    public void GravitumQOnADashOfAMarkedEnemy()
    {
        // Two marked enemies and one unmarked enemy dash in turn, and exactly one Q is expected.
        Assert.Equal(new[] { "cast Q" }, Aphelios("Gravitum", "enemy Ahri 1500 0", "enemy Vayne 1500 100", "enemy Zed 1500 200",
            "buff Ahri ApheliosGravitumDebuff", "buff Vayne ApheliosGravitumDebuff", "dash Vayne 1200 0", "dash Zed 1200 0", "dash Ahri 1200 0"));
    }

    [Fact]
    public void CalibrumQInRangeOnceTheWeaponSwitchHasSettled()
    {
        // Three updates: the switch hold that an earlier game in this process left (250 ms at most) is over by then.
        Assert.Equal(new[] { "cast Q at 1200 0" }, Aphelios("Calibrum", "enemy Ahri 1200 0", "mode Combo", "menu Aphelios/Draw/WeaponInfo false", "tick 3"));
        Assert.Empty(Aphelios("Calibrum", "enemy Ahri 1600 0", "mode Combo", "menu Aphelios/Draw/WeaponInfo false", "tick 3"));
        string[] afterSwitch = { "enemy Ahri 1200 0", "menu Aphelios/Draw/WeaponInfo false", "tick 5", "mode Combo", "buff player ApheliosOffHandBuffSeverum", "tick 2" };
        // Two updates after the off-hand changes give no Q yet, while a third update gives one.
        Assert.Empty(Aphelios("Calibrum", afterSwitch));
        Assert.Single(Aphelios("Calibrum", afterSwitch.Append("tick").ToArray()));
    }

    [Fact]
    public void WeaponTextAndCooldown()
    {
        Assert.Equal(new[] { "text 0 0 Aphelios", "text 0 25 Q: Infernum, off-hand: Gravitum" },
            Aphelios("Infernum", "buff player ApheliosOffHandBuffGravitum", "spell player Q ApheliosInfernumQ cd=0.5", "tick"));
        // With a 0.5 s cooldown set on the Q spell, CanCastWithin(0) is expected false and
        // CanCastWithin(400) true.
        Assert.False(ApheliosHelper.GetQWeapon().CanCastWithin(0));
        Assert.True(ApheliosHelper.GetQWeapon().CanCastWithin(400));
    }
}
