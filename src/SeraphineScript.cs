using System;
using System.Collections.Generic;
using System.Linq;

using SharpDX;

using EnsoulSharp;
using EnsoulSharp.SDK;

internal sealed partial class SeraphineScript
{
    #region Static Fields

    private static Spell Q;

    private static Spell W;

    private static Spell E;

    private static Spell R;

    #endregion

    #region Constructors and Destructors

    public SeraphineScript()
    {
        Q = new Spell(SpellSlot.Q, 1200f)
                {
                    MinHitChance = HitChance.Medium,
                    AddHitBox = false
                };

        Q.SetSkillshot(0.25f, 80f, 1200f, false, SpellType.Circle, HitChance.Medium);

        W = new Spell(SpellSlot.W, 900f);
        SpellExtensions.LoadRangeFromConfig(W, "W");

        E = new Spell(SpellSlot.E, 1250f) { AddHitBox = true };
        E.SetSkillshot(0.25f, 70f, 1200f, false, SpellType.Line, HitChance.Medium);
        SpellExtensions.LoadSpellFromConfig(E, "E", false);

        R = new Spell(SpellSlot.R, 1300f);
        R.SetSkillshot(0.50f, 160f, 1600f, false, SpellType.Line, HitChance.Medium);
        SpellExtensions.LoadSpellFromConfig(R, "R", false);

        SeraphineMenu.CreateMenu();

        AIBaseClient.OnProcessSpellCast += OnProcSpellCast;

        Game.OnUpdate += OnUpdate;

        EventHub.SubscribeUpdate(OnGameUpdate);

        GapcloserEvents.Subscribe(OnGapcloser);

        EventHub.SubscribeDraw(OnDraw);
    }

    #endregion

    #region Methods

    private static AIHeroClient Player => GameObjects.Player;

    private static void AutoShield()
    {
        if (!SeraphineMenu.SeraphineShieldMenu.UseW.Enabled || !W.IsReady())
        {
            return;
        }

        // Mana gate comes after the cheap readiness check, so W stays unused below the threshold.
        if (Player.ManaPercent < SeraphineMenu.SeraphineShieldMenu.ManaThreshold.Value)
        {
            return;
        }

        // Mode 0 limits shielding to Combo. Mode 1 allows any active orbwalker mode. Other indices
        // add no mode check.
        if (SeraphineMenu.SeraphineShieldMenu.ModeList.Index == 0 && Orbwalker.ActiveMode != OrbwalkerMode.Combo)
        {
            return;
        }

        if (SeraphineMenu.SeraphineShieldMenu.ModeList.Index == 1 && Orbwalker.ActiveMode == OrbwalkerMode.None)
        {
            return;
        }

        // An ally is a candidate only if it is in W range, has a priority above zero and has a
        // health threshold above zero. Its health percent must also be at or below that threshold.
        // Candidates are visited from highest priority down.
        foreach (var ally in GameObjects.AllyHeroes.Where(
                         a => a.IsValidTarget(W.Range, false)
                              && SeraphineMenu.SeraphineShieldMenu.GetPriority(a) > 0
                              && SeraphineMenu.SeraphineShieldMenu.GetHealthPercent(a) > 0
                              && a.HealthPercent <= SeraphineMenu.SeraphineShieldMenu.GetHealthPercent(a))
                     .OrderByDescending(SeraphineMenu.SeraphineShieldMenu.GetPriority))
        {
            // Casts only when damage is predicted within the next 1.2 s. Recalling, fountain and
            // buff-protected allies are skipped.
            if (!ally.IsRecalling() && !DamageHelpers.IsProtectedByBuff(ally) && !ally.InFountain()
                && DamageHelpers.GetPredictedIncomingDamage(ally, 1.2f) > 0d)
            {
                W.Cast();
            }
        }
    }

    private static void ManualE()
    {
        if (!SeraphineMenu.SeraphineMiscMenu.ManualEKey.Active || !E.IsReady())
        {
            return;
        }

        // While the key is held the player always moves to the cursor, even when no target is
        // found.
        Player.IssueOrder(GameObjectOrder.MoveTo, Game.CursorPos);

        var t = TargetSelector.GetTarget(E.Range, DamageType.Magical);

        if (t != null && t.IsValidTarget())
        {
            var eOut = SpellExtensions.PredictWithOptions(E, t, false, -1f, null);

            if (eOut.Hitchance >= E.MinHitChance)
            {
                E.Cast(eOut.CastPosition);
            }
        }
    }

    private static void ManualR()
    {
        if (!SeraphineMenu.SeraphineMiscMenu.ManualRKey.Active || !R.IsReady())
        {
            return;
        }

        Player.IssueOrder(GameObjectOrder.MoveTo, Game.CursorPos);

        var t = TargetSelector.GetTarget(R.Range, DamageType.Magical);

        if (t != null && t.IsValidTarget())
        {
            var rOut = SpellExtensions.PredictWithOptions(R, t, false, -1f, null);

            if (rOut.Hitchance >= R.MinHitChance)
            {
                R.Cast(rOut.CastPosition);
            }
        }
    }

    private static void KillSteal()
    {
        if (SeraphineMenu.SeraphineKillStealMenu.KillStealQ.Enabled && Q.IsReady())
        {
            foreach (var t in GameObjects.EnemyHeroes.Where(
                         a => a.IsValidTarget(Q.Range) && !a.IsInvulnerable && !DamageHelpers.IsProtectedByBuff(a)))
            {
                // Effective magical health is compared with Q's damage, so resistances are already
                // counted on the health side.
                if (DamageHelpers.GetEffectiveHealth(t, DamageType.Magical) < Q.GetDamage(t))
                {
                    var qOut = SpellExtensions.PredictWithOptions(Q, t, false, -1f, null);

                    if (qOut.Hitchance >= Q.MinHitChance)
                    {
                        Q.Cast(qOut.CastPosition);
                    }
                }
            }
        }

        if (SeraphineMenu.SeraphineKillStealMenu.KillStealE.Enabled && E.IsReady())
        {
            foreach (var t in GameObjects.EnemyHeroes.Where(
                         a => a.IsValidTarget(E.Range) && !a.IsInvulnerable && !DamageHelpers.IsProtectedByBuff(a)
                              && !a.HaveSpellShield()))
            {
                if (t.IsValidTarget(E.Range) && DamageHelpers.GetEffectiveHealth(t, DamageType.Magical) < E.GetDamage(t))
                {
                    var eOut = SpellExtensions.PredictWithOptions(E, t, false, -1f, null);

                    if (eOut.Hitchance >= E.MinHitChance)
                    {
                        E.Cast(eOut.CastPosition);
                        // Only one E kill-steal is attempted per tick. The Q loop above has no
                        // such return.
                        return;
                    }
                }
            }
        }
    }

    private static void Combo()
    {
        // Ultimate is tried first, then E, then Q, so a ready ultimate is never delayed by the
        // other casts.
        if (SeraphineMenu.SeraphineComboMenu.ComboR.Enabled && R.IsReady())
        {
            var t = TargetSelector.GetTarget(R.Range, DamageType.Magical);
            // The 2300 radius is wider than R.Range, so a main target can exist even when t is
            // null and the direct cast below is skipped.
            var mainTarget = TargetSelector.GetTarget(2300f, DamageType.Magical);

            if (mainTarget != null && mainTarget.IsValidTarget(2300f))
            {
                var bounceTargets = new List<AIHeroClient>();
                // IsValidTarget with false lets allies pass. The player and the main target are
                // left out of the bounce list.
                bounceTargets.AddRange(GameObjects.AllyHeroes.Where(a => a.IsValidTarget(1200f, false) && !a.IsMe));
                bounceTargets.AddRange(GameObjects.EnemyHeroes.Where(a => a.IsValidTarget(1200f, false) && !a.Compare(mainTarget)));

                if (bounceTargets.Count > 0)
                {
                    foreach (var hero in bounceTargets)
                    {
                        // Seconds until the ultimate reaches the hero: travel at 1600 units/s plus
                        // the 0.5 s cast delay. A hero 800 units away gives 800 / 1600 + 0.5 = 1.0
                        // s.
                        var delay = Player.Distance(hero) / 1600f + 0.5f;
                        var predicted = DamageHelpers.PredictPosition(hero, delay).ToVector3(0f);
                        // The outgoing line always extends 1200 units from the player toward the
                        // predicted spot. Its width for the outside test is 125.
                        var end = Player.ServerPosition.Extend(predicted, 1200f);
                        var rectangle = new CollisionRectangle(GameObjects.Player.ServerPosition, end, 125f);

                        // Only heroes outside that line, and within 1200 of the main target, lead
                        // to the extended-range prediction against the main target.
                        if (rectangle.IsOutside(hero.Position.ToVector2()) && hero.Distance(mainTarget) <= 1200f)
                        {
                            var bounceOut = SpellExtensions.PredictWithOptions(R, mainTarget, true, 2300f, new[] { CollisionObjects.Walls });

                            // ComboR.Value sets the minimum number of heroes the prediction must
                            // report hit before the ultimate is cast.
                            if (bounceOut.Hitchance >= R.MinHitChance
                                && bounceOut.AoeTargetsHitCount >= SeraphineMenu.SeraphineComboMenu.ComboR.Value)
                            {
                                R.Cast(bounceOut.CastPosition);
                            }
                        }
                    }
                }

                if (t != null && t.IsValidTarget(R.Range))
                {
                    var rOut = SpellExtensions.PredictWithOptions(R, t, true, -1f, new[] { CollisionObjects.Walls });

                    if (rOut.Hitchance >= R.MinHitChance
                        && rOut.AoeTargetsHitCount >= SeraphineMenu.SeraphineComboMenu.ComboR.Value)
                    {
                        R.Cast(rOut.CastPosition);
                    }
                }
            }
        }

        if (SeraphineMenu.SeraphineComboMenu.ComboE.Enabled && E.IsReady())
        {
            var t = TargetSelector.GetTarget(E.Range, DamageType.Magical);

            if (t != null && t.IsValidTarget(E.Range))
            {
                var eOut = SpellExtensions.PredictWithOptions(E, t, false, -1f, null);

                if (eOut.Hitchance >= E.MinHitChance)
                {
                    E.Cast(eOut.CastPosition);
                }
            }
        }

        if (SeraphineMenu.SeraphineComboMenu.ComboQ.Enabled && Q.IsReady())
        {
            var t = TargetSelector.GetTarget(Q.Range, DamageType.Magical);

            if (t != null && t.IsValidTarget(Q.Range))
            {
                var qOut = SpellExtensions.PredictWithOptions(Q, t, false, -1f, null);

                if (qOut.Hitchance >= Q.MinHitChance)
                {
                    Q.Cast(qOut.CastPosition);
                }
            }
        }
    }

    private static void Harass()
    {
        // In LaneClear, harass runs only when the farm manager allows it. In Harass mode this gate
        // does not apply.
        if (Orbwalker.ActiveMode == OrbwalkerMode.LaneClear && !SpellFarmManager.CanHarass())
        {
            return;
        }

        if (Player.ManaPercent < SeraphineMenu.SeraphineHarassMenu.HarassMana.Value)
        {
            return;
        }

        if (SeraphineMenu.SeraphineHarassMenu.HarassQ.Enabled && Q.IsReady())
        {
            var t = TargetSelector.GetTarget(Q.Range, DamageType.Magical);

            if (t != null && t.IsValidTarget(Q.Range))
            {
                var qOut = SpellExtensions.PredictWithOptions(Q, t, false, -1f, null);

                if (qOut.Hitchance >= Q.MinHitChance)
                {
                    Q.Cast(qOut.CastPosition);
                }
            }
        }
    }

    private static void LaneClear()
    {
        if (!SpellFarmManager.IsSpellFarmEnabled())
        {
            return;
        }

        if (Player.ManaPercent < SeraphineMenu.SeraphineClearMenu.LaneClearMana.Value)
        {
            return;
        }

        if (SeraphineMenu.SeraphineClearMenu.LaneClearQ.Enabled && Q.IsReady())
        {
            var loc = Q.GetCircularFarmLocation(MinionQueries.GetEnemyMinionsByHealth(Q.Range));

            // One minion is enough while the buff is active; otherwise at least three must be hit.
            if (loc.MinionsHit
                >= (DamageHelpers.HasEchoBuff(Player) ? 1 : 3))
            {
                Q.Cast(loc.Position);
            }
        }

        if (SeraphineMenu.SeraphineClearMenu.LaneClearE.Enabled && E.IsReady())
        {
            var loc = E.GetLineFarmLocation(MinionQueries.GetEnemyMinionsByHealth(E.Range));

            if (loc.MinionsHit
                >= (DamageHelpers.HasEchoBuff(Player) ? 1 : 3))
            {
                E.Cast(loc.Position);
            }
        }
    }

    private static void OnProcSpellCast(AIBaseClient sender, AIBaseClientProcessSpellCastEventArgs args)
    {
        if (sender == null || args.SData == null)
        {
            return;
        }

        // W is cast only when an enemy jungle unit aims a spell or attack at the player during
        // LaneClear with spell farming on.
        if (sender.IsEnemy && sender.IsJungle())
        {
            if (args.Target == null || !args.Target.IsMe)
            {
                return;
            }

            if (Orbwalker.ActiveMode != OrbwalkerMode.LaneClear)
            {
                return;
            }

            if (!SpellFarmManager.IsSpellFarmEnabled())
            {
                return;
            }

            if (!SeraphineMenu.SeraphineClearMenu.JungleClearW.Enabled || !W.IsReady())
            {
                return;
            }

            if (Player.ManaPercent < SeraphineMenu.SeraphineClearMenu.JungleClearMana.Value)
            {
                return;
            }

            W.Cast();
        }
    }

    private static void OnUpdate(EventArgs args)
    {
        if (Player == null || Player.IsDead || Player.IsRecalling())
        {
            return;
        }

        if (MenuGUI.IsChatOpen || MenuGUI.IsShopOpen)
        {
            return;
        }

        ManualE();
        ManualR();

        // Returning here keeps Harass from running in the same tick as Combo.
        if (Orbwalker.ActiveMode == OrbwalkerMode.Combo)
        {
            Combo();
            return;
        }

        if (Orbwalker.ActiveMode == OrbwalkerMode.Harass)
        {
            Harass();
        }
    }

    /// <summary>
    /// Runs beside OnUpdate each tick. Hit chances are refreshed here before the auto shield, kill
    /// steal and clear casts.
    /// </summary>
    private void OnGameUpdate(EventArgs args)
    {
        if (Player == null || Player.IsDead || Player.IsRecalling())
        {
            return;
        }

        if (MenuGUI.IsChatOpen || MenuGUI.IsShopOpen)
        {
            return;
        }

        // Menu index i maps to enum value 4 - i: index 0 requires (HitChance)4 and index 2
        // requires (HitChance)2. Higher menu entries therefore accept lower hit chances.
        // Reordering the menu list changes this mapping.
        Q.MinHitChance = (HitChance)(4 - SeraphineMenu.SeraphinePredictionMenu.QHitchance.Index);

        E.MinHitChance = (HitChance)(4 - SeraphineMenu.SeraphinePredictionMenu.EHitchance.Index);

        R.MinHitChance = (HitChance)(4 - SeraphineMenu.SeraphinePredictionMenu.RHitchance.Index);

        AutoShield();
        KillSteal();

        // LaneClear mode also harasses, clears lanes and clears the jungle, in that order.
        if (Orbwalker.ActiveMode == OrbwalkerMode.LaneClear)
        {
            Harass();
            LaneClear();
            JungleClear();
        }
    }

    private static void OnGapcloser(AIHeroClient sender, GapcloserEvents.GapcloserArgs2 args)
    {
        if (Player == null || Player.IsDead || Player.IsRecalling())
        {
            return;
        }

        if (MenuGUI.IsChatOpen || MenuGUI.IsShopOpen)
        {
            return;
        }

        if (sender == null || !sender.IsValidTarget())
        {
            return;
        }

        // Dashes from these two champions never trigger the anti-gapcloser E.
        if (sender.CharacterName == "Caitlyn" || sender.CharacterName == "Vayne")
        {
            return;
        }

        if (!SeraphineMenu.SeraphineAntiGapcloserMenu.AntiGapcloserE.Enabled || !E.IsReady())
        {
            return;
        }

        // A targeted dash triggers E only when it targets the player and the dasher is within 250
        // units. An untargeted dash needs its end point within 250 units.
        if (args.Target != null && args.Target.IsValid)
        {
            if (!args.Target.IsMe || sender.DistanceToPlayer() > 250f)
            {
                return;
            }
        }

        else if (args.Target == null && args.EndPosition.DistanceToPlayer() > 250f)
        {
            return;
        }

        // E is aimed at the dash end point rather than at the sender's current position.
        E.Cast(args.EndPosition);
    }

    private static void OnDraw(EventArgs args)
    {
        if (Player == null || Player.IsDead || Player.IsRecalling())
        {
            return;
        }

        if (MenuGUI.IsChatOpen || MenuGUI.IsShopOpen)
        {
            return;
        }

        if (SeraphineMenu.SeraphineDrawMenu.DrawQ.Enabled)
        {
            // Each circle is drawn only when its menu toggle is on. OnlyReady limits drawing to
            // spells that are ready.
            SpellExtensions.DrawRange(
                Q,
                ColorUtil.MakeColor(255, 0, 224, 255),
                SeraphineMenu.SeraphineDrawMenu.OnlyReady.Enabled,
                1,
                0f,
                default(Vector3));
        }

        if (SeraphineMenu.SeraphineDrawMenu.DrawW.Enabled)
        {
            SpellExtensions.DrawRange(
                W,
                ColorUtil.MakeColor(0, 255, 202, 255),
                SeraphineMenu.SeraphineDrawMenu.OnlyReady.Enabled,
                1,
                0f,
                default(Vector3));
        }

        if (SeraphineMenu.SeraphineDrawMenu.DrawE.Enabled)
        {
            SpellExtensions.DrawRange(
                E,
                ColorUtil.MakeColor(151, 0, 245, 255),
                SeraphineMenu.SeraphineDrawMenu.OnlyReady.Enabled,
                1,
                0f,
                default(Vector3));
        }

        if (SeraphineMenu.SeraphineDrawMenu.DrawR.Enabled)
        {
            SpellExtensions.DrawRange(
                R,
                Color.Red,
                SeraphineMenu.SeraphineDrawMenu.OnlyReady.Enabled,
                1,
                0f,
                default(Vector3));
        }
    }

    #endregion
}
