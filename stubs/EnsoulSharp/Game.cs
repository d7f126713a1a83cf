// Stand-in for the EnsoulSharp platform and the game: the game clock, its events, terrain and the object lists.
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX;

namespace EnsoulSharp
{
    public enum GameMapId { SummonersRift }

    [Flags]
    public enum CollisionFlags { None = 0, Wall = 2 }

    public static class Game
    {
        public static event Action<EventArgs> OnUpdate;

        public static float Time { get; internal set; }

        /// <summary>
        /// Fixed at 0 in this stub; in the game it is the current latency in milliseconds.
        /// </summary>
        public static int Ping => 0;

        public static Vector3 CursorPos { get; set; }

        /// <summary>
        /// Always Summoner's Rift in this stub, whereas the game reports whichever map is loaded.
        /// </summary>
        public static GameMapId MapId => GameMapId.SummonersRift;

        internal static void Raise() => OnUpdate?.Invoke(EventArgs.Empty);

        internal static void Reset()
        {
            OnUpdate = null;
            Time = 0f;
            CursorPos = Vector3.Zero;
        }
    }

    public static class Drawing
    {
        public static event Action<EventArgs> OnDraw;

        /// <summary>The screen looks straight down on the map: a map position is its screen position.</summary>
        public static Vector2 WorldToScreen(Vector3 position) => new Vector2(position.X, position.Y);

        internal static void Raise() => OnDraw?.Invoke(EventArgs.Empty);

        internal static void Reset() => OnDraw = null;
    }

    public static class NavMesh
    {
        internal static readonly List<(Vector2 Center, float Radius)> Walls = new List<(Vector2, float)>();

        /// <summary>
        /// Walls here are circles placed by the scenario, while in the game the flags come from the
        /// map's navigation grid.
        /// </summary>
        public static CollisionFlags GetCollisionFlags(Vector3 position)
        {
            var point = new Vector2(position.X, position.Y);
            return Walls.Any(w => Vector2.Distance(w.Center, point) <= w.Radius) ? CollisionFlags.Wall : CollisionFlags.None;
        }
    }

    /// <summary>The game-load event.</summary>
    public static class GameEvent
    {
        public static event Action OnGameLoad;

        internal static void Raise() => OnGameLoad?.Invoke();

        internal static void Reset() => OnGameLoad = null;
    }
}

namespace EnsoulSharp.SDK
{
    public static class Variables
    {
        public static int GameTimeTickCount => (int)(Game.Time * 1000f);
    }

    public static class MenuGUI
    {
        /// <summary>
        /// Chat and shop are never open in this stub, so checks that pause while the chat or shop
        /// is open never pause.
        /// </summary>
        public static bool IsChatOpen => false;

        public static bool IsShopOpen => false;
    }

    public static class GameObjects
    {
        internal static readonly List<AIBaseClient> All = new List<AIBaseClient>();

        public static AIHeroClient Player => ObjectManager.Player;

        public static IEnumerable<AIHeroClient> Heroes => All.OfType<AIHeroClient>();

        public static IEnumerable<AIHeroClient> AllyHeroes => Heroes.Where(h => h.IsAlly);

        public static IEnumerable<AIHeroClient> EnemyHeroes => Heroes.Where(h => h.IsEnemy);

        public static IEnumerable<AIMinionClient> EnemyMinions => All.OfType<AIMinionClient>().Where(m => m.IsEnemy && m.Team != GameObjectTeam.Neutral);

        public static IEnumerable<AIMinionClient> Jungle => All.OfType<AIMinionClient>().Where(m => m.Team == GameObjectTeam.Neutral);

        public static IEnumerable<AITurretClient> AllyTurrets => All.OfType<AITurretClient>().Where(t => t.IsAlly);

        public static IEnumerable<AITurretClient> EnemyTurrets => All.OfType<AITurretClient>().Where(t => t.IsEnemy);
    }
}
