// Stand-in for the EnsoulSharp platform and the game: the player's spells, cast through the host and predicted from
// the scenario's positions, paths, widths and walls.
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX;

namespace EnsoulSharp.SDK
{
    public enum SpellType { None, Line, Circle }

    public enum HitChance { Collision = -2, OutOfRange = -1, Impossible = 0, Low = 1, Medium = 2, High = 3, VeryHigh = 4 }

    public enum CollisionObjects { Minions, Walls }

    public enum DamageType { Physical, Magical, True }

    public class PredictionOutput
    {
        public HitChance Hitchance { get; set; }

        public Vector3 CastPosition { get; set; }

        public int AoeTargetsHitCount { get; set; }
    }

    public struct FarmLocation
    {
        public Vector2 Position;

        public int MinionsHit;
    }

    public class Spell
    {
        private Vector3 from;

        public Spell(SpellSlot slot, float range = float.MaxValue)
        {
            Slot = slot;
            Range = range;
        }

        public SpellSlot Slot { get; set; }

        public float Range { get; set; }

        public float Width { get; set; }

        public float Delay { get; set; }

        public float Speed { get; set; }

        public bool Collision { get; set; }

        public SpellType Type { get; set; }

        public bool IsSkillShot { get; set; }

        public bool AddHitBox { get; set; }

        public HitChance MinHitChance { get; set; } = HitChance.High;

        public Vector3 From
        {
            get => from.IsValid() ? from : ObjectManager.Player.ServerPosition;
            set => from = value;
        }

        public int Level => ObjectManager.Player.Spellbook.GetSpell(Slot).Level;

        public void SetSkillshot(float delay, float width, float speed, bool collision, SpellType type, HitChance minHitChance = HitChance.High)
        {
            Delay = delay;
            Width = width;
            Speed = speed;
            Collision = collision;
            Type = type;
            MinHitChance = minHitChance;
            IsSkillShot = true;
        }

        public bool IsReady() => Level > 0 && ObjectManager.Player.Spellbook.GetSpell(Slot).CooldownExpires <= Game.Time;

        public double GetDamage(AIBaseClient target) => ObjectManager.Player.GetSpellDamage(target, Slot);

        public bool Cast() => Send("", null);

        public bool Cast(Vector3 position) => Send($" at {position.X:0} {position.Y:0}", null);

        public bool Cast(Vector2 position) => Cast(position.ToVector3());

        public bool Cast(AIBaseClient unit) => Send(" on " + unit.Name, unit);

        private bool Send(string text, AIBaseClient target)
        {
            if (!IsReady())
            {
                return false;
            }

            // Prints the cast and passes it to Host.Cast instead of sending it to the game.
            Host.Print($"cast {Slot}{text}");
            Host.Cast(ObjectManager.Player, ObjectManager.Player.Spellbook.GetSpell(Slot).Name, target);
            return true;
        }

        /// <summary>
        /// In this stub, the chance comes from a plain check. Out of range gives OutOfRange, and a
        /// wall circle or a live minion or jungle unit on the segment gives Collision. Otherwise a
        /// standing unit gets VeryHigh and a walking one High, while the platform's prediction also
        /// weighs other factors.
        /// </summary>
        public PredictionOutput GetPrediction(AIBaseClient unit, bool aoe = false, float overrideRange = -1f, CollisionObjects[] collisionable = null)
        {
            var range = overrideRange > 0 ? overrideRange : Range;
            var position = PositionAfter(unit, unit.ServerPosition);
            var output = new PredictionOutput { CastPosition = position };
            var blockers = collisionable ?? (Collision ? new[] { CollisionObjects.Minions } : new CollisionObjects[0]);
            if (From.Distance(position) > range + (AddHitBox ? unit.BoundingRadius : 0f))
            {
                output.Hitchance = HitChance.OutOfRange;
            }
            else if (blockers.Contains(CollisionObjects.Walls) && NavMesh.Walls.Any(w => SegmentDistance(w.Center, From.ToVector2(), position.ToVector2()) <= w.Radius)
                || blockers.Contains(CollisionObjects.Minions) && GameObjects.EnemyMinions.Concat(GameObjects.Jungle).Any(
                    m => m != unit && !m.IsDead && SegmentDistance(m.Position.ToVector2(), From.ToVector2(), position.ToVector2()) <= Width / 2 + m.BoundingRadius))
            {
                output.Hitchance = HitChance.Collision;
            }
            else
            {
                output.Hitchance = unit.PathEnd.IsZero ? HitChance.VeryHigh : HitChance.High;
                output.AoeTargetsHitCount = !aoe ? 1 : GameObjects.Heroes.Count(h => h.Team == unit.Team && !h.IsDead && Hits(PositionAfter(h, h.ServerPosition), position, range, h.BoundingRadius));
            }

            return output;
        }

        public FarmLocation GetCircularFarmLocation(IEnumerable<AIBaseClient> minions, float width = -1f)
        {
            var radius = width > 0 ? width : Width;
            var points = minions.Select(m => m.Position.ToVector2()).ToList();
            var candidates = points.Concat(points.SelectMany(a => points.Select(b => (a + b) / 2))).Where(c => From.Distance(c) <= Range);
            return Best(candidates, points, c => points.Count(p => Vector2.Distance(p, c) <= radius));
        }

        public FarmLocation GetLineFarmLocation(IEnumerable<AIBaseClient> minions, float width = -1f)
        {
            var halfWidth = (width > 0 ? width : Width) / 2;
            var start = From.ToVector2();
            var points = minions.Select(m => m.Position.ToVector2()).ToList();
            var candidates = points.Where(p => p != start).Select(p => start.Extend(p, Range));
            return Best(candidates, points, c => points.Count(p => SegmentDistance(p, start, c) <= halfWidth));
        }

        private static FarmLocation Best(IEnumerable<Vector2> candidates, List<Vector2> points, Func<Vector2, int> count)
        {
            var best = new FarmLocation();
            foreach (var candidate in candidates)
            {
                var hit = count(candidate);
                if (hit > best.MinionsHit)
                {
                    best = new FarmLocation { Position = candidate, MinionsHit = hit };
                }
            }

            return best;
        }

        private bool Hits(Vector3 unitPosition, Vector3 castPosition, float range, float boundingRadius)
        {
            var reach = (Type == SpellType.Line ? Width / 2 : Width) + boundingRadius;
            return Type == SpellType.Line
                ? SegmentDistance(unitPosition.ToVector2(), From.ToVector2(), From.Extend(castPosition, range).ToVector2()) <= reach
                : unitPosition.Distance(castPosition) <= reach;
        }

        /// <summary>Where the unit stands when the spell lands: it walks toward its path's end at its move speed.</summary>
        private Vector3 PositionAfter(AIBaseClient unit, Vector3 position)
        {
            if (unit.PathEnd.IsZero)
            {
                return position;
            }

            var time = Delay + (Speed > 0 && Speed < float.MaxValue ? From.Distance(position) / Speed : 0f);
            return position.Extend(unit.PathEnd, Math.Min(unit.MoveSpeed * time, position.Distance(unit.PathEnd)));
        }

        internal static float SegmentDistance(Vector2 point, Vector2 start, Vector2 end)
        {
            var length = Vector2.DistanceSquared(start, end);
            var t = length == 0 ? 0 : Math.Clamp(Vector2.Dot(point - start, end - start) / length, 0f, 1f);
            return Vector2.Distance(point, start + t * (end - start));
        }
    }
}

namespace EnsoulSharp.SDK.MenuUI.Values
{
    public enum CastStates { NotCasted, SuccessfullyCasted, NotReady, OutOfRange, LowHitChance }
}
