using System;
using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using SharpDX;

/// <summary>
/// A static helper class.
/// </summary>
internal static class SpellHelpers
{
    public static int LastQCastTime;

    public static int LastECastTime;

    public static int LastRCastTime;

    public static bool ShouldAutoQ;

    public static bool ShouldAutoE;

    public static bool ShouldFlee;

    /// <summary>
    /// Gets the attack windup factor.
    /// </summary>
    internal static float GetWindupFactor(bool depend)
    {
        var maxWindUp = !depend ? 0.4f : 0.35f;

        var minWindUp = !depend ? 0.21f : 0.31f;

        var extraWindUp = 1f - minWindUp / maxWindUp;

        return
            (float)
                Math.Round(
                    (decimal)Math.Max(
                        maxWindUp * (1f - Math.Min((OrbwalkerModeState.LocalPlayer.AttackSpeedMod - 1f) * (extraWindUp / 1.1f), extraWindUp)),
                        minWindUp),
                    3,
                    MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Gets a value indicating whether the saved dash target position is close enough.
    /// </summary>
    internal static bool IsDashTargetInRange()
    {
        return DashTargeting.SavedTargetPosition.IsValid() && DashTargeting.SavedTargetPosition.DistanceToPlayer() <= 220f;
    }

    internal static bool CanActNow()
    {
        return Variables.GameTimeTickCount - DashTargeting.LastDashTick <= 100 + Game.Ping || OrbwalkerModeState.LocalPlayer.IsDashing() || DashTargeting.SavedTargetPosition.IsValid();
    }

    /// <summary>
    /// The extended Q logic.
    /// </summary>
    internal static void TryCastExtendedQ(bool actual)
    {
        var enemies = TargetSelector.GetTargets(OrbwalkerModeState.ExtendedQSpell.Range + OrbwalkerModeState.ExtendedQSpell.Width / 2f, DamageType.Physical);
        if (enemies.Count == 0)
        {
            return;
        }

        if (OrbwalkerModeState.IsHarassAllowed())
        {
            if (actual && OrbwalkerModeState.ESpell.IsReady())
            {
                if (enemies.Any(x => x.IsValidTarget(OrbwalkerModeState.ESpell.Range) && !x.HasBuff("YasuoE")))
                {
                    return;
                }
            }
        }

        var castLocation = Vector3.Zero;
        var hits = 0;

        // AOE Prediction
        foreach (var enemy in enemies.Where(x => x.IsValidTarget(OrbwalkerModeState.ExtendedQSpell.Range + OrbwalkerModeState.ExtendedQSpell.Width / 2f)))
        {
            var pred = SpellExtensions.PredictWithOptions(OrbwalkerModeState.ExtendedQSpell, enemy, true, OrbwalkerModeState.ExtendedQSpell.Range + OrbwalkerModeState.ExtendedQSpell.Width / 2f, null);
            if (pred.Hitchance >= OrbwalkerModeState.ExtendedQSpell.MinHitChance && pred.AoeTargetsHitCount > hits
                && !GeometryExtensions.IsPathBlocked(OrbwalkerModeState.ExtendedQSpell.From, pred.CastPosition, 100f))
            {
                hits = pred.AoeTargetsHitCount;
                castLocation = pred.CastPosition;
            }
        }

        if (hits >= 3 && castLocation.IsValid())
        {
            OrbwalkerModeState.ExtendedQSpell.Cast(castLocation);
            return;
        }

        // Single Prediction
        var target = TargetSelector.SelectedTarget;
        if (target == null || !target.IsValidTarget(OrbwalkerModeState.ExtendedQSpell.Range + OrbwalkerModeState.ExtendedQSpell.Width / 2f))
        {
            if (hits >= 2 && castLocation.IsValid())
            {
                OrbwalkerModeState.ExtendedQSpell.Cast(castLocation);
                return;
            }
        }

        if (target != null)
        {
            if (target.IsValidTarget(OrbwalkerModeState.ExtendedQSpell.Range + OrbwalkerModeState.ExtendedQSpell.Width / 2f))
            {
                var singlePredOut = SpellExtensions.PredictWithOptions(OrbwalkerModeState.ExtendedQSpell, target, false, -1f, null);
                if (singlePredOut.Hitchance >= OrbwalkerModeState.ExtendedQSpell.MinHitChance && !GeometryExtensions.IsPathBlocked(OrbwalkerModeState.ExtendedQSpell.From, singlePredOut.CastPosition, 100f))
                {
                    OrbwalkerModeState.ExtendedQSpell.Cast(singlePredOut.CastPosition);
                    return;
                }
            }
        }

        if (hits <= 1 || !castLocation.IsValid())
        {
            // OnEnemy Prediction if hits are equal to 0 or 1
            foreach (var enemy in enemies.Where(x => x.IsValidTarget(OrbwalkerModeState.ExtendedQSpell.Range + OrbwalkerModeState.ExtendedQSpell.Width / 2f)))
            {
                var prediction = SpellExtensions.PredictWithOptions(OrbwalkerModeState.ExtendedQSpell, enemy, false, -1f, null);
                if (prediction.Hitchance >= OrbwalkerModeState.ExtendedQSpell.MinHitChance
                    && !GeometryExtensions.IsPathBlocked(OrbwalkerModeState.ExtendedQSpell.From, prediction.CastPosition, 100f))
                {
                    OrbwalkerModeState.ExtendedQSpell.Cast(prediction.CastPosition);
                    return;
                }
            }
        }
    }

    /// <summary>
    ///     Casts on the target, the nearest enemy or the cursor.
    /// </summary>
    internal static void CastOnTargetOrCursor(AIBaseClient target)
    {
        if (OrbwalkerModeState.ComboMenu["EQMode"].GetValue<MenuBool>().Enabled)
        {
            OrbwalkerModeState.SecondaryWSpell.Cast(new Vector3(50000, 50000, 50000));
            return;
        }

        if (target != null)
        {
            if (target.IsValidTarget())
            {
                OrbwalkerModeState.SecondaryWSpell.Cast(target.Position);
                return;
            }
        }

        var enemy = TargetSelector.GetTarget(425f, DamageType.Physical);
        if (enemy != null)
        {
            if (enemy.IsValidTarget())
            {
                OrbwalkerModeState.SecondaryWSpell.Cast(enemy.Position);
                return;
            }
        }

        OrbwalkerModeState.SecondaryWSpell.Cast(Game.CursorPos);
    }

    internal static double CalculateEDamage(AIBaseClient target, bool hasRBuff)
    {
        if (target == null || !target.IsValidTarget())
        {
            return 0;
        }

        if (OrbwalkerModeState.ESpell.Level <= 0)
        {
            return 0;
        }

        var spellDamage = OrbwalkerModeState.ESpell.GetDamage(target);
        var adjustDamage = 1f + Math.Max(0f, OrbwalkerModeState.LocalPlayer.GetBuffCount("YasuoDashScalar") * 0.25f);
        var adjustedSpellDamage = spellDamage * adjustDamage;
        var autoAttackDamage = hasRBuff ? OrbwalkerModeState.LocalPlayer.GetAutoAttackDamage(target, true) : 0;

        return adjustedSpellDamage + autoAttackDamage;
    }

    internal static double CalculateComboDamage(AIHeroClient target)
    {
        var damage = OrbwalkerModeState.QSpell.GetDamage(target) + OrbwalkerModeState.LocalPlayer.GetAutoAttackDamage(target, true) + CalculateEDamage(target, false);
        if (OrbwalkerModeState.RSpell.IsReady())
        {
            damage += OrbwalkerModeState.RSpell.GetDamage(target);
        }

        return damage;
    }

    internal static AIBaseClient FindUnitNearTarget(AIBaseClient target, float range)
    {
        if (target == null || !target.IsValidTarget())
        {
            return null;
        }

        foreach (var minion in
            DashTargeting.NearbyMinions.Where(x => x.IsValidTarget(475 + x.BoundingRadius) && !x.HasBuff("YasuoE")))
        {
            if (DashTargeting.GetDashEndPoint(minion).Distance(target) <= range)
            {
                return minion;
            }
        }

        foreach (var enemy in
            GameObjects.EnemyHeroes.Where(
                x => x.IsValidTarget(475f + x.BoundingRadius) && !x.Compare(target) && !x.HasBuff("YasuoE")))
        {
            if (DashTargeting.GetDashEndPoint(enemy).Distance(target) <= range)
            {
                return enemy;
            }
        }

        return null;
    }

    internal static bool IsKnockedUp(AIHeroClient target, bool qCheck)
    {
        if (target == null || !target.IsValidTarget())
        {
            return false;
        }

        var buff = target.Buffs.FirstOrDefault(
            b =>
            b.Type == BuffType.Knockup || b.Name == "Knockup" || b.Type == BuffType.Knockback || b.Name == "Knockback");
        if (buff == null)
        {
            return false;
        }

        return buff.EndTime - Game.Time + Game.Ping / 1000f > 0.35;
    }
}
