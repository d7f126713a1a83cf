// Stand-in for the EnsoulSharp platform and the game: the vector and unit extensions, computed from the scenario's world.
using System;
using System.Linq;
using SharpDX;
using EnsoulSharp.SDK.Utility;

namespace EnsoulSharp.SDK
{
    public static class Vector2Extensions
    {
        public static float Distance(this Vector2 from, Vector2 to) => Vector2.Distance(from, to);

        public static float Distance(this Vector2 from, Vector3 to) => Vector2.Distance(from, to.ToVector2());

        public static Vector2 Extend(this Vector2 from, Vector2 to, float distance) => from + distance * Vector2.Normalize(to - from);

        public static bool IsValid(this Vector2 v) => !v.IsZero;

        public static Vector3 ToVector3(this Vector2 v, float z = 0f) => new Vector3(v.X, v.Y, z);

        /// <summary>The vector's angle in degrees, 0 to 360.</summary>
        public static float Polar(this Vector2 v)
        {
            var angle = (float)(Math.Atan2(v.Y, v.X) * 180 / Math.PI);
            return angle < 0 ? angle + 360 : angle;
        }
    }

    public static class Vector3Extensions
    {
        public static Vector2 ToVector2(this Vector3 v) => new Vector2(v.X, v.Y);

        public static Vector3 ToVector3World(this Vector2 v) => new Vector3(v.X, v.Y, 0f);

        public static bool IsValid(this Vector3 v) => !v.IsZero;

        public static float Distance(this Vector3 from, Vector3 to) => Vector2.Distance(from.ToVector2(), to.ToVector2());

        public static float Distance(this Vector3 from, Vector2 to) => Vector2.Distance(from.ToVector2(), to);

        public static float Distance(this Vector3 from, GameObject to) => from.Distance(to.Position);

        public static float DistanceToPlayer(this Vector3 v) => v.Distance(ObjectManager.Player.Position);

        public static Vector3 Extend(this Vector3 from, Vector3 to, float distance) => from + distance * Normalized(to - from);

        public static Vector3 Extend(this Vector3 from, Vector2 to, float distance) => from.Extend(to.ToVector3World(), distance);

        public static Vector3 Normalized(this Vector3 v) => Vector3.Normalize(v);

        public static bool IsWall(this Vector3 v) => NavMesh.GetCollisionFlags(v).HasFlag(CollisionFlags.Wall);

        public static int CountEnemyHeroesInRange(this Vector3 v, float range, AIBaseClient originalUnit = null) =>
            GameObjects.EnemyHeroes.Count(h => h != originalUnit && h.IsValidTarget(range, true, v));

        /// <summary>The angle in degrees between the two directions on the map.</summary>
        public static float AngleBetween(this Vector3 a, Vector2 b)
        {
            var angle = Math.Abs(a.ToVector2().Polar() - b.Polar());
            return angle > 180 ? 360 - angle : angle;
        }
    }

    public static class GameObjectExtensions
    {
        public static float Distance(this GameObject from, GameObject to) => from.Position.Distance(to.Position);

        public static float DistanceToPlayer(this GameObject unit) => unit.Distance(ObjectManager.Player);

        public static bool Compare(this GameObject unit, GameObject other) => ReferenceEquals(unit, other);

        /// <summary>
        /// This stub checks only validity, death, team and flat distance; the SDK's check also
        /// rejects units that are invisible or untargetable.
        /// </summary>
        public static bool IsValidTarget(this AIBaseClient unit, float range = float.MaxValue, bool checkTeam = true, Vector3 from = default)
        {
            if (unit == null || !unit.IsValid || unit.IsDead || (checkTeam && !unit.IsEnemy))
            {
                return false;
            }

            return (from.IsValid() ? from : ObjectManager.Player.ServerPosition).Distance(unit.ServerPosition) <= range;
        }

        public static bool IsRecalling(this AIBaseClient unit) => unit.HasBuff("recall");

        /// <summary>
        /// Always false in this stub, while the SDK's version reports whether the unit is in the
        /// middle of a dash.
        /// </summary>
        public static bool IsDashing(this AIBaseClient unit) => false;

        /// <summary>The scenario's map has no fountain.</summary>
        public static bool InFountain(this AIHeroClient hero) => false;

        public static bool HaveSpellShield(this AIHeroClient hero) => hero.HasBuff("bansheesveil") || hero.HasBuff("SivirE") || hero.HasBuff("NocturneShroudofDarkness");

        public static bool IsJungle(this AIBaseClient unit) => unit is AIMinionClient && unit.Team == GameObjectTeam.Neutral;

        public static JungleType GetJungleType(this AIBaseClient unit) =>
            !unit.IsJungle() ? JungleType.Unknown : unit.CharacterName.Contains("Mini") || unit.CharacterName.Contains("Crab") ? JungleType.Small : JungleType.Large;

        public static float GetRealAutoAttackRange(this AIBaseClient unit) => unit.AttackRange + unit.BoundingRadius;

        /// <summary>
        /// includePassive is ignored and armor is applied with no penetration; the SDK's version
        /// applies penetration and, when asked, on-hit passives.
        /// </summary>
        public static double GetAutoAttackDamage(this AIBaseClient source, AIBaseClient target, bool includePassive = false) =>
            source.TotalAttackDamage * 100 / (100 + target.Armor);

        /// <summary>The damage the scenario gives the source's spell in that slot.</summary>
        public static double GetSpellDamage(this AIBaseClient source, AIBaseClient target, SpellSlot slot) => source.Spellbook.GetSpell(slot).Damage;
    }
}

namespace EnsoulSharp.SDK.Utility
{
    [Flags]
    public enum JungleType { Unknown = 0, Small = 1, Large = 2 }
}
