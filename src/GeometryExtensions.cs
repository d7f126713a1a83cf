using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.Clipper;

/// <summary>
/// Provides utility methods for working with Vector2 and IntPoint.
/// </summary>
internal static class GeometryExtensions
{
    /// <summary>
    ///     Performs a union operation on multiple polygons.
    /// </summary>
    public static List<List<IntPoint>> UnionPolygons(this IEnumerable<Polygon> polygons)
    {
        var polygonsArray = polygons as Polygon[] ?? polygons.ToArray();
        var subj = new List<List<IntPoint>>(polygonsArray.Length);
        var clip = new List<List<IntPoint>>(polygonsArray.Length);
        foreach (Polygon polygon in polygonsArray)
        {
            subj.Add(polygon.ToIntPoints());
            clip.Add(polygon.ToIntPoints());
        }

        var solution = new List<List<IntPoint>>();
        {
            var clipper = new Clipper(0);
            clipper.AddPaths(subj, PolyType.ptSubject, true);
            clipper.AddPaths(clip, PolyType.ptClip, true);
            clipper.Execute(ClipType.ctUnion, solution, PolyFillType.pftPositive, PolyFillType.pftEvenOdd);
            return solution;
        }
    }

    /// <summary>
    ///     Checks if a point is inside the given polygon.
    /// </summary>
    public static bool IsPointInPolygon(this Vector2 point, List<Vector2> polygon)
    {
        int poly = polygon.Count;
        int i;
        int j = poly - 1;
        bool inside = false;
        for (i = 0; i < poly; i++)
        {
            if (point.Y < polygon[j].Y)
            {
                if (polygon[i].Y <= point.Y && (point.Y - polygon[i].Y) * (polygon[j].X - polygon[i].X) > (point.X - polygon[i].X) * (polygon[j].Y - polygon[i].Y))
                {
                    inside = !inside;
                }
            }
            else if (point.Y < polygon[i].Y && (point.Y - polygon[i].Y) * (polygon[j].X - polygon[i].X) < (point.X - polygon[i].X) * (polygon[j].Y - polygon[i].Y))
            {
                inside = !inside;
            }

            j = i;
        }

        return inside;
    }

    /// <summary>
    ///     Converts the angle to radians.
    /// </summary>
    public static float ToRadians(this float angle)
    {
        return angle * (float)Math.PI / 180;
    }

    /// <summary>
    ///     Vector2.Perpendiculars
    /// </summary>
    public static Vector2 Perpendicular(this Vector2 point)
    {
        return new Vector2(-point.Y, point.X);
    }

    /// <summary>
    ///     Vector3.Perpendiculars
    /// </summary>
    public static Vector3 Perpendicular(this Vector3 point)
    {
        Vector2 point2D = Perpendicular(point.ToVector2());
        return new Vector3(point2D.X, point2D.Y, point.Z);
    }

    /// <summary>
    ///     Checks if the path between the points is blocked.
    /// </summary>
    public static bool IsPathBlocked(this Vector3 point, Vector3 from, float radius)
    {
        if (GravesGeometry.IsIntersectingAny(point.ToVector2(), from.ToVector2(), radius))
        {
            return true;
        }

        if (SamiraWHelper.IsPointInSamiraWBlock(point.ToVector2(), from.ToVector2(), radius))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    ///     Converts a Vector2 to a Vector3.
    /// </summary>
    public static Vector3 ToFlatVector3(this Vector2 point)
    {
        return new Vector3(point.X, point.Y, 0);
    }

    /// <summary>
    ///     Checks if an ally turret is near the point.
    /// </summary>
    public static bool IsNearAllyTurret(this Vector3 point, float range)
    {
        return GameObjects.AllyTurrets.Any(a =>
            a != null && a.IsValid && !a.IsDead && a.Health > 1 && a.IsAlly && Vector2Extensions.Distance(Vector3Extensions.ToVector2(a.ServerPosition), point) < 950f + range);
    }

    /// <summary>
    ///     Checks if an enemy turret is near the point.
    /// </summary>
    public static bool IsUnderEnemyTurret(this Vector3 point, float range)
    {
        return GameObjects.EnemyTurrets.Any(a =>
            a != null && a.IsValid && !a.IsDead && a.Health > 1 && a.IsEnemy && Vector2Extensions.Distance(Vector3Extensions.ToVector2(a.ServerPosition), point) < 950f + range);
    }

    /// <summary>
    ///     Checks if the point is within an enemy turret's attack range.
    /// </summary>
    public static bool IsInEnemyTurretRange(this Vector3 point, float range)
    {
        return GameObjects.EnemyTurrets.Any(a =>
            a != null && a.IsValid && !a.IsDead && a.Health > 1 && a.IsEnemy && Vector2Extensions.Distance(Vector3Extensions.ToVector2(a.ServerPosition), point) < (a.GetRealAutoAttackRange() + range));
    }

    /// <summary>
    ///     Check if a Vector3 as a wall.
    /// </summary>
    public static bool IsWall(this Vector3 point)
    {
        return NavMesh.GetCollisionFlags(point).HasFlag(CollisionFlags.Wall);
    }

    /// <summary>
    ///     Points Around a point.
    /// </summary>
    public static IEnumerable<Vector3> CircleCandidates(this Vector3 position, float range, float distance)
    {
        var list = new List<Vector3>();
        for (int i = 1; i <= range; i++)
        {
            double angle = i * 2 * Math.PI / range;
            var point = new Vector3(
                position.X + (distance * (float)Math.Cos(angle)),
                position.Y + (distance * (float)Math.Sin(angle)),
                position.Z);
            list.Add(point);
        }

        return list;
    }

    /// <summary>
    ///     Gets the direction from start to end.
    /// </summary>
    public static Vector3 DirectionTo(this Vector3 start, Vector3 end)
    {
        return Vector3Extensions.Normalized(end - start);
    }

    /// <summary>
    ///     Points Around a point.
    /// </summary>
    public static IEnumerable<Vector3> CirclePoints(this Vector3 position, float distance, int points)
    {
        var list = new List<Vector3>();
        for (int i = 1; i <= points; i++)
        {
            double angle = i * 2 * Math.PI / points;
            var point = new Vector3(
                position.X + (distance * (float)Math.Cos(angle)),
                position.Y + (distance * (float)Math.Sin(angle)),
                position.Z);
            list.Add(point);
        }

        return list;
    }

    /// <summary>
    ///     Gets the first wall point on the path.
    /// </summary>
    public static Vector3 FirstWallOnPath(this Vector3 from, Vector3 to)
    {
        if (from.IsValid() && to.IsValid())
        {
            float distance = from.Distance(to);
            for (int i = 0; i < distance; i++)
            {
                Vector3 point = Vector3Extensions.Extend(from, to, i);
                if (Vector3Extensions.IsWall(point))
                {
                    return point;
                }
            }
        }

        return Vector3.Zero;
    }

    /// <summary>
    ///     Gets the last wall point before the path leaves the wall.
    /// </summary>
    public static Vector2 LastPassablePoint(this Vector2 point, Vector2 to, float step)
    {
        Vector3 wallPosition = FirstWallOnPath(Vector3Extensions.ToVector3World(point), Vector3Extensions.ToVector3World(to));
        if (Vector3Extensions.IsValid(wallPosition))
        {
            var previousPosition = wallPosition;
            for (float j = step; j < Vector3Extensions.Distance(wallPosition, to) + 1000; j += step)
            {
                var currentPosition = Vector3Extensions.Extend(wallPosition, to, j);
                if (Vector3Extensions.IsWall(currentPosition))
                {
                    previousPosition = currentPosition;
                    continue;
                }

                return Vector3Extensions.ToVector2(previousPosition);
            }
        }

        return Vector2.Zero;
    }

    /// <summary>
    ///     Checks if the point is near the spawn.
    /// </summary>
    public static bool IsNearSpawn(this Vector3 point)
    {
        var spawn = Vector3.Zero;
        if (Game.MapId == GameMapId.SummonersRift)
        {
            spawn = GameObjects.Player.Team != GameObjectTeam.Chaos
                ? new Vector3(14314f, 14394f, 172f)
                : new Vector3(412f, 422f, 183f);
        }

        return !spawn.IsZero && Vector3Extensions.Distance(point, spawn) <= 1000;
    }

    /// <summary>
    ///     Counts the wall position.
    /// </summary>
    public static float CountWallSteps(this Vector3 from, Vector3 to, float step)
    {
        float val = 0;
        if (!Vector3Extensions.IsValid(from) || !Vector3Extensions.IsValid(to))
        {
            return val;
        }

        for (int i = 0; i < step; i++)
        {
            Vector3 currentPosition = Vector3Extensions.Extend(from, to, i);
            if (Vector3Extensions.IsWall(currentPosition))
            {
                val++;
            }
        }

        return val;
    }

    /// <summary>
    ///     Checks if the position is close to enemy.
    /// </summary>
    public static bool IsInEnemyHeroRange(this Vector3 point)
    {
        return Vector3Extensions.IsValid(point) &&
            Vector3Extensions.CountEnemyHeroesInRange(point, GameObjects.Player.AttackRange + GameObjects.Player.BoundingRadius, null) > 0;
    }

    /// <summary>
    ///     Checks if the unit is facing the local player.
    /// </summary>
    public static bool IsFacingLocalPlayer(this AIBaseClient source, float angle)
    {
        if (source == null)
        {
            return false;
        }

        return Vector3Extensions.AngleBetween(source.Direction, Vector3Extensions.ToVector2(ObjectManager.Player.Position - source.Position)) < angle;
    }

    /// <summary>
    ///     Returns the difference angle between two Vector2.
    /// </summary>
    public static float AngleDifference(this Vector2 source, Vector2 direction)
    {
        float angle = Vector2Extensions.Polar(source) - Vector2Extensions.Polar(direction);

        if (angle > 180)
        {
            angle = angle - 360;
        }

        if (angle < -180)
        {
            angle = 360 + angle;
        }

        return angle;
    }

    /// <summary>
    ///     Extends the Target's Position with 'from' as the Core.
    /// </summary>
    public static Vector3 PointAwayFrom(this Vector3 to, Vector3 from, float distance)
    {
        return to - distance * Vector3Extensions.Normalized(from - to);
    }

    /// <summary>
    ///     Checks if the position is good for Dashes.
    /// </summary>
    public static bool IsPathSafe(this Vector3 position)
    {
        var extendedPos = FirstWallOnPath(GameObjects.Player.Position, position);
        if (extendedPos.Equals(Vector3.Zero))
        {
            return true;
        }

        if (Vector3Extensions.IsWall(position))
        {
            float wallCount = CountWallSteps(extendedPos, position, 1000);
            if (wallCount > 50 && wallCount - Vector3Extensions.Distance(extendedPos, position) < wallCount * 0.4f)
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }

    /// <summary>
    ///     Rotates the Vector2
    /// </summary>
    public static Vector2 RotateAround(this Vector2 v, Vector2 center, float angle)
    {
        double cos = Math.Cos(angle), sin = Math.Sin(angle);
        float deltaX = v.X - center.X, deltaY = v.Y - center.Y;
        return new Vector2
        {
            X = (float)(cos * deltaX - sin * deltaY + center.X),
            Y = (float)(sin * deltaX + cos * deltaY + center.Y)
        };
    }

    /// <summary>
    ///     Gives Points Around the Player.
    /// </summary>
    public static List<Vector2> CandidateEndpoints(this Vector2 end, float range)
    {
        Vector2 endExtended = GameObjects.Player.Position.ToVector2().Extend(end, range);
        return new[] { -Math.PI / 2f, Math.PI / 2f, -Math.PI / 4f, Math.PI / 4f, 0 }
        .Select(a => FindWalkablePoint(RotateAround(endExtended, GameObjects.Player.Position.ToVector2(), (float)a), range))
        .ToList();
    }

    /// <summary>
    ///     Performs the Extending and if it's not safe it corrects the hit.
    /// </summary>
    public static Vector2 FindWalkablePoint(this Vector2 to, float distance)
    {
        var to3D = Vector3Extensions.Extend(GameObjects.Player.Position, to, distance);
        var wallCheckInGap = FirstWallOnPath(GameObjects.Player.Position, to3D);
        if (!wallCheckInGap.IsValid())
        {
            return to3D.ToVector2();
        }

        var initialCollision = LastPassablePoint(GameObjects.Player.Position.ToVector2(), to3D.ToVector2(), 25f);
        if (!initialCollision.IsValid())
        {
            return to3D.ToVector2();
        }

        var distanceCollision = to3D.Distance(initialCollision) / wallCheckInGap.Distance(initialCollision);

        return distanceCollision <= 0.5f ? initialCollision : Vector2.Zero;
    }
}
