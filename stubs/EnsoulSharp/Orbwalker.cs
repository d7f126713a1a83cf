// Stand-in for the EnsoulSharp platform and the game: the orbwalker, the target selector and the gapcloser detector.
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX;
using EnsoulSharp.SDK.MenuUI;
using EnsoulSharp.SDK.Utility;

namespace EnsoulSharp.SDK
{
    public enum OrbwalkerMode { None, Combo, Harass, LaneClear }

    public static class Orbwalker
    {
        internal static int LastAttackTick = int.MinValue / 2;

        public static event EventHandler<BeforeAttackEventArgs> OnBeforeAttack;

        public static event EventHandler<AfterAttackEventArgs> OnAfterAttack;

        public static OrbwalkerMode ActiveMode { get; set; }

        /// <summary>True once the player's attack time, from its attack speed, has passed since the last attack.</summary>
        public static bool CanAttack() => Variables.GameTimeTickCount - LastAttackTick >= 1000f / (0.625f * ObjectManager.Player.AttackSpeedMod);

        public static AIBaseClient GetTarget() => TargetSelector.GetTarget(ObjectManager.Player.GetRealAutoAttackRange(), DamageType.Physical);

        internal static void Attack(AIBaseClient target)
        {
            OnBeforeAttack?.Invoke(null, new BeforeAttackEventArgs { Target = target });
            LastAttackTick = Variables.GameTimeTickCount;
            OnAfterAttack?.Invoke(null, new AfterAttackEventArgs { Target = target });
        }

        internal static void Reset()
        {
            OnBeforeAttack = null;
            OnAfterAttack = null;
            ActiveMode = OrbwalkerMode.None;
            LastAttackTick = int.MinValue / 2;
        }
    }

    public static class TargetSelector
    {
        public static AIHeroClient SelectedTarget { get; set; }

        /// <summary>The enemy heroes in range, the selected target first, then the lowest health.</summary>
        public static List<AIHeroClient> GetTargets(float range, DamageType damageType) =>
            GameObjects.EnemyHeroes.Where(h => h.IsValidTarget(range)).OrderBy(h => h != SelectedTarget).ThenBy(h => h.Health).ToList();

        public static AIHeroClient GetTarget(float range, DamageType damageType) => GetTargets(range, damageType).FirstOrDefault();
    }

    public static class GapcloserEvents
    {
        private static event GapcloserHandler Handlers;

        public delegate void GapcloserHandler(AIHeroClient sender, GapcloserArgs2 args);

        public static void Subscribe(GapcloserHandler handler) => Handlers += handler;

        /// <summary>Adds the detector's settings under the given menu and gives them back for the script's own items.</summary>
        public static Menu AddMenu(Menu root) => root.Add(new Menu("Gapcloser", "Anti gapcloser settings"));

        internal static void Raise(AIHeroClient sender, GapcloserArgs2 args) => Handlers?.Invoke(sender, args);

        internal static void Reset() => Handlers = null;

        public class GapcloserArgs2
        {
            public AIBaseClient Target { get; set; }

            public Vector3 EndPosition { get; set; }
        }
    }
}

namespace EnsoulSharp.SDK.Utility
{
    public class BeforeAttackEventArgs : EventArgs
    {
        public AIBaseClient Target { get; set; }
    }

    public class AfterAttackEventArgs : EventArgs
    {
        public AIBaseClient Target { get; set; }
    }
}
