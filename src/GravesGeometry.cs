using System.Linq;
using EnsoulSharp.SDK;
using SharpDX;

/// <summary>
/// Wall checks along a path.
/// </summary>
internal static class GravesGeometry
{
    /// <summary>
    /// Whether the segment, widened by the radius on each side, crosses a wall.
    /// </summary>
    public static bool IsIntersectingAny(Vector2 from, Vector2 to, float radius)
    {
        var direction = Vector2.Normalize(to - from);
        var side = direction.Perpendicular() * radius;
        for (var step = 0f; step <= from.Distance(to); step += 20f)
        {
            var point = from + direction * step;
            if (new[] { point, point + side, point - side }.Any(p => p.ToVector3World().IsWall()))
            {
                return true;
            }
        }

        return false;
    }
}
