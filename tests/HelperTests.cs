/*
 * Tests the shared helper methods against small scenario worlds around a Yasuo player. The checks
 * cover the extended Q line, the choice of W target, combo damage, knock-ups, windup, polygon
 * union, point-in-polygon tests, turret and spawn checks, circle points, angles and walls along a
 * path. Build runs before the helper checks so that the static spells, menu and output are the
 * ones each check expects.
 */
using System;
using System.IO;
using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using SharpDX;
using Xunit;

public class HelperTests
{
    /// <summary>Builds the world around a player at 0 0 and sets up the spells and combo menu as a script would.</summary>
    private static void Build(params string[] lines)
    {
        Run.Scenario(new[] { "player Yasuo 0 0" }.Concat(lines).ToArray());
        // Set after the scenario run, so these spells and this menu are the ones in place when the
        // helper methods run.
        OrbwalkerModeState.QSpell = new Spell(SpellSlot.Q, 475f);
        OrbwalkerModeState.ExtendedQSpell = new Spell(SpellSlot.Q, 1000f);
        OrbwalkerModeState.ExtendedQSpell.SetSkillshot(0.25f, 90f, 1500f, false, SpellType.Line);
        OrbwalkerModeState.ESpell = new Spell(SpellSlot.E, 475f);
        OrbwalkerModeState.RSpell = new Spell(SpellSlot.R, 475f);
        OrbwalkerModeState.SecondaryWSpell = new Spell(SpellSlot.W, 600f);
        OrbwalkerModeState.ComboMenu = new Menu("Combo", "Combo");
        OrbwalkerModeState.ComboMenu.Add(new MenuBool("EQMode", "EQ mode", false));
    }

    /// <summary>What the host was asked to do while the action ran.</summary>
    private static string Casts(Action action)
    {
        // A fresh writer captures only what the action prints, not the scenario output that came
        // before it.
        Host.Output = new StringWriter();
        action();
        return Host.Output.ToString().Trim();
    }

    private static readonly string[] ThreeInLine = { "enemy Ahri 300 300 hp=50", "enemy Annie 400 0", "enemy Ashe 600 0", "enemy Brand 800 0" };

    [Fact]
    public void ExtendedQGoesWhereItHitsThreeAndNotThroughAWall()
    {
        Build(ThreeInLine);
        // Annie, Ashe and Brand stand on the x axis while Ahri is 300 off it, so a line cast
        // toward 400 0 covers the three of them.
        Assert.Equal("cast Q at 400 0", Casts(() => SpellHelpers.TryCastExtendedQ(true)));

        // A wall of radius 60 at 150 0 sits on the line to Annie, and the helper is expected to
        // cast nothing.
        Build(ThreeInLine.Append("wall 150 0 60").ToArray());
        Assert.Equal("", Casts(() => SpellHelpers.TryCastExtendedQ(true)));
    }

    [Fact]
    public void CastOnTargetOrCursorPicksTheTargetThenANearbyEnemyThenTheCursor()
    {
        Build("enemy Ahri 300 0", "enemy Annie 1000 0");
        Game.CursorPos = new Vector3(50, 60, 0);
        // A given target is used even at 1000, past W's 600 range. With no target, Ahri at 300 is
        // chosen; once she moves to 500, the cursor is used instead.
        Assert.Equal("cast W at 1000 0", Casts(() => SpellHelpers.CastOnTargetOrCursor(Host.Find("Annie"))));
        Assert.Equal("cast W at 300 0", Casts(() => SpellHelpers.CastOnTargetOrCursor(null)));
        Host.Find("Ahri").Position = new Vector3(500, 0, 0);
        Assert.Equal("cast W at 50 60", Casts(() => SpellHelpers.CastOnTargetOrCursor(null)));
        OrbwalkerModeState.ComboMenu["EQMode"].GetValue<MenuBool>().Enabled = true;
        // With EQ mode on, the cast is expected at 50000 50000 rather than at the cursor.
        Assert.Equal("cast W at 50000 50000", Casts(() => SpellHelpers.CastOnTargetOrCursor(null)));
    }

    [Fact]
    public void ComboDamageUnitNearTargetKnockUpAndWindup()
    {
        Build("enemy Ahri 600 0", "enemy Annie 300 300", "minion 200 0", "buff Annie Knockup",
            "spell player Q YasuoQ damage=50", "spell player E YasuoE damage=80", "buff player YasuoDashScalar");
        var ahri = (AIHeroClient)Host.Find("Ahri");
        ahri.Armor = 50;

        // Q 50 + attack 60 * 100 / 150 + E 80 * 1.25 for one dash stack + R 100.
        Assert.Equal(290, SpellHelpers.CalculateComboDamage(ahri), 3);
        // Minion1 is the name the scenario gives its first minion line.
        Assert.Equal("Minion1", SpellHelpers.FindUnitNearTarget(ahri, 200f).Name);
        Assert.True(SpellHelpers.IsKnockedUp((AIHeroClient)Host.Find("Annie"), false));
        Assert.False(SpellHelpers.IsKnockedUp(ahri, false));
        Host.AddBuff(ahri, "Slow", false);
        Host.AddBuff(ahri, "Knockback", false);
        ahri.Buffs.Last().EndTime = Game.Time + 0.1f;
        // Ahri is expected not to count as knocked up, even with a Knockback buff that ends 0.1 s
        // later.
        Assert.False(SpellHelpers.IsKnockedUp(ahri, false));
        OrbwalkerModeState.LocalPlayer.AttackSpeedMod = 2f;
        Assert.Equal(0.227f, SpellHelpers.GetWindupFactor(false));
    }

    [Fact]
    public void PolygonsTurretsCirclesAndAngles()
    {
        Polygon Square(float at) => new Polygon { Points = { new Vector2(at, at), new Vector2(at + 10, at), new Vector2(at + 10, at + 10), new Vector2(at, at + 10) } };
        var union = new[] { Square(0), Square(5) }.UnionPolygons();
        // Squares 0..10 and 5..15 overlap, so their union is one outline with eight corners:
        // (0,0), (10,0), (10,5), (15,5), (15,15), (5,15), (5,10) and (0,10).
        Assert.Equal(8, Assert.Single(union).Count);
        // (12,12) lies inside the square from 5 to 15, while (2,12) lies to the left of it.
        Assert.True(new Vector2(12, 12).IsPointInPolygon(Square(5).Points));
        Assert.False(new Vector2(2, 12).IsPointInPolygon(Square(5).Points));

        Build();
        Host.Add(new AITurretClient { Team = GameObjectTeam.Chaos, Position = new Vector3(1000, 0, 0) });
        // A Chaos turret at 1000 0 is expected to cover 100 0 with no extra range added.
        Assert.True(new Vector3(100, 0, 0).IsUnderEnemyTurret(0f));
        Assert.True(new Vector3(14000, 14000, 0).IsNearSpawn());

        var circle = Vector3.Zero.CirclePoints(100f, 4).Select(p => (Math.Round(p.X), Math.Round(p.Y)));
        // The four points start at the top and run counter-clockwise.
        Assert.Equal(new[] { (0d, 100d), (-100d, 0d), (0d, -100d), (100d, 0d) }, circle);
        Assert.Equal(90f, new Vector2(1, 0).AngleDifference(new Vector2(0, -1)), 3);
    }

    [Fact]
    public void WallOnThePathAndTheDashOverIt()
    {
        Run.Scenario("player Yasuo 100 0", "wall 600 0 50");
        // The wall covers 550 to 650 on the x axis. The first blocked point is its near edge and
        // the last passable point its far edge, and FindWalkablePoint from 1100 0 also lands on
        // 650 0.
        Assert.Equal(new Vector3(550, 0, 0), new Vector3(100, 0, 0).FirstWallOnPath(new Vector3(1100, 0, 0)));
        Assert.Equal(new Vector2(650, 0), new Vector2(100, 0).LastPassablePoint(new Vector2(1100, 0), 25f));
        Assert.True(new Vector3(800, 0, 0).IsPathSafe());
        Assert.True(new Vector3(400, 0, 0).IsPathSafe());
        Assert.Equal(new Vector2(650, 0), new Vector2(1100, 0).FindWalkablePoint(600f));
    }
}
