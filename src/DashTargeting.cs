using System.Collections.Generic;
using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;
using SharpDX;

/// <summary>
/// The player's 475-unit dash through a unit: its saved target and its reach.
/// </summary>
internal static class DashTargeting
{
    public static Vector3 SavedTargetPosition;

    public static int LastDashTick;

    /// <summary>
    /// The valid enemy lane minions within a dash's reach.
    /// </summary>
    public static IEnumerable<AIMinionClient> NearbyMinions => GameObjects.EnemyMinions.Where(m => m.IsValidTarget(475 + m.BoundingRadius));

    /// <summary>
    /// Where a dash from the player through the unit ends.
    /// </summary>
    public static Vector3 GetDashEndPoint(AIBaseClient unit)
    {
        return GameObjects.Player.Position.Extend(unit.Position, 475f);
    }
}
