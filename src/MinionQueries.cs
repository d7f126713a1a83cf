using System.Collections.Generic;
using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;

internal static class MinionQueries
{
    /// <summary>
    /// The enemy lane minions in range, lowest health first.
    /// </summary>
    public static List<AIBaseClient> GetEnemyMinionsByHealth(float range)
    {
        return GameObjects.EnemyMinions.Where(m => m.IsValidTarget(range)).OrderBy(m => m.Health).Cast<AIBaseClient>().ToList();
    }
}
