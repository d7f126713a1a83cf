using System;
using System.Collections.Generic;
using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;
using SharpDX;

/// <summary>
/// Damage and health reckoning: incoming damage from the enemy casts seen, effective health and where a unit walks.
/// </summary>
internal static class DamageHelpers
{
    /// <summary>
    /// Speed, in units a second, at which an attack or spell is reckoned to travel to its target.
    /// </summary>
    private const float MissileSpeed = 2000f;

    private static readonly string[] ProtectionBuffs = { "KindredRNoDeathBuff", "UndyingRage", "ChronoShift", "KayleR", "TaricR", "zhonyasringshield" };

    private static readonly string[] EchoBuffs = { "SeraphinePassiveEchoStage2" };

    private static readonly List<(AIHeroClient Target, double Damage, float LandTime)> incoming = new List<(AIHeroClient, double, float)>();

    /// <summary>
    /// Starts keeping the enemy attacks and spells aimed at heroes.
    /// </summary>
    public static void Initialize()
    {
        incoming.Clear();
        AIBaseClient.OnProcessSpellCast += OnProcessSpellCast;
    }

    private static void OnProcessSpellCast(AIBaseClient sender, AIBaseClientProcessSpellCastEventArgs args)
    {
        if (sender == null || !sender.IsEnemy || !(args.Target is AIHeroClient hero))
        {
            return;
        }

        var damage = args.Slot == SpellSlot.Unknown ? sender.GetAutoAttackDamage(hero) : sender.GetSpellDamage(hero, args.Slot);
        incoming.Add((hero, damage, Game.Time + sender.AttackCastDelay + sender.Distance(hero) / MissileSpeed));
    }

    /// <summary>
    /// The damage of the kept attacks and spells that land on the hero within the given seconds.
    /// </summary>
    public static double GetPredictedIncomingDamage(AIHeroClient hero, float time)
    {
        incoming.RemoveAll(i => i.LandTime < Game.Time);
        return incoming.Where(i => i.Target == hero && i.LandTime <= Game.Time + time).Sum(i => i.Damage);
    }

    public static bool IsProtectedByBuff(AIHeroClient hero)
    {
        return ProtectionBuffs.Any(hero.HasBuff);
    }

    public static bool HasEchoBuff(AIHeroClient hero)
    {
        return EchoBuffs.Any(hero.HasBuff);
    }

    /// <summary>
    /// Health as the damage type meets it: each point of armor or magic resist adds one percent.
    /// </summary>
    public static double GetEffectiveHealth(AIBaseClient target, DamageType damageType)
    {
        var resist = damageType == DamageType.Physical ? target.Armor : damageType == DamageType.Magical ? target.SpellBlock : 0f;
        return target.Health * (1 + Math.Max(0f, resist) / 100);
    }

    /// <summary>
    /// Where the unit stands after the delay, walking its path at its move speed.
    /// </summary>
    public static Vector2 PredictPosition(AIBaseClient unit, float delay)
    {
        var position = unit.ServerPosition.ToVector2();
        if (!unit.PathEnd.IsValid())
        {
            return position;
        }

        return position.Extend(unit.PathEnd.ToVector2(), Math.Min(unit.MoveSpeed * delay, position.Distance(unit.PathEnd)));
    }

    public static string GetChampionDisplayName(string championName)
    {
        return championName == "MonkeyKing" ? "Wukong" : championName;
    }
}
