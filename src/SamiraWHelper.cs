using System;
using System.Linq;
using EnsoulSharp.SDK;
using SharpDX;

/// <summary>
/// Samira's W, which destroys the missiles that enter it.
/// </summary>
internal static class SamiraWHelper
{
    /// <summary>
    /// Whether an enemy Samira with her W up stands within its radius of the segment from the point to from.
    /// </summary>
    public static bool IsPointInSamiraWBlock(Vector2 point, Vector2 from, float radius)
    {
        return GameObjects.EnemyHeroes.Any(h =>
        {
            var samira = h.Position.ToVector2();
            var along = Math.Clamp(Vector2.Dot(samira - from, point - from) / Vector2.DistanceSquared(from, point), 0f, 1f);
            return h.CharacterName == "Samira" && h.HasBuff("SamiraW") && samira.Distance(from + along * (point - from)) <= 325f + radius;
        });
    }
}
