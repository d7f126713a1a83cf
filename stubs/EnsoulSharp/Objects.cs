// Stand-in for the EnsoulSharp platform and the game: the game objects that the example builds from a scenario file.
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX;

namespace EnsoulSharp
{
    public enum GameObjectTeam { Unknown, Order, Chaos, Neutral }

    public enum GameObjectOrder { MoveTo }

    public enum SpellSlot { Unknown = -1, Q, W, E, R }

    public enum BuffType { Internal, Knockup, Knockback }

    public class GameObject
    {
        public string Name { get; set; }

        public GameObjectTeam Team { get; set; }

        public Vector3 Position { get; set; }

        public bool IsValid { get; set; } = true;

        public virtual bool IsDead => false;

        public bool IsMe => ReferenceEquals(this, ObjectManager.Player);

        public bool IsAlly => ObjectManager.Player != null && Team == ObjectManager.Player.Team;

        public bool IsEnemy => ObjectManager.Player != null && Team != ObjectManager.Player.Team;
    }

    public class AIBaseClient : GameObject
    {
        public static event Action<AIBaseClient, AIBaseClientProcessSpellCastEventArgs> OnProcessSpellCast;

        public static event Action<AIBaseClient, AIBaseClientBuffAddEventArgs> OnBuffAdd;

        public string CharacterName { get; set; }

        public float Health { get; set; } = 1000f;

        public float MaxHealth { get; set; } = 1000f;

        public float Mana { get; set; } = 1000f;

        public float MaxMana { get; set; } = 1000f;

        public float HealthPercent => Health / MaxHealth * 100f;

        public float ManaPercent => Mana / MaxMana * 100f;

        public override bool IsDead => Health <= 0f;

        /// <summary>
        /// Same as Position in this stub; in the game, the server position can run ahead of the
        /// drawn one.
        /// </summary>
        public Vector3 ServerPosition => Position;

        /// <summary>Where the unit walks to; Vector3.Zero when it stands still.</summary>
        public Vector3 PathEnd { get; set; }

        public float MoveSpeed { get; set; } = 330f;

        public float BoundingRadius { get; set; } = 65f;

        public float AttackRange { get; set; } = 550f;

        public float AttackSpeedMod { get; set; } = 1f;

        public float AttackCastDelay { get; set; } = 0.25f;

        public float TotalAttackDamage { get; set; } = 60f;

        public float Armor { get; set; }

        public float SpellBlock { get; set; }

        public bool IsInvulnerable { get; set; }

        public Vector3 Direction => PathEnd.IsZero ? Vector3.UnitX : Vector3.Normalize(PathEnd - Position);

        public List<BuffInstance> Buffs { get; } = new List<BuffInstance>();

        public Spellbook Spellbook { get; } = new Spellbook();

        public bool HasBuff(string name) => Buffs.Any(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool HasBuffOfType(BuffType type) => Buffs.Any(b => b.Type == type);

        public int GetBuffCount(string name) => Buffs.Where(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)).Sum(b => b.Count);

        /// <summary>
        /// Ignores the order type, only prints the point and returns true, where the platform sends
        /// the order to the game.
        /// </summary>
        public bool IssueOrder(GameObjectOrder order, Vector3 position)
        {
            Host.Print($"move to {position.X:0} {position.Y:0}");
            return true;
        }

        internal static void Raise(AIBaseClient sender, AIBaseClientProcessSpellCastEventArgs args) => OnProcessSpellCast?.Invoke(sender, args);

        internal static void Raise(AIBaseClient sender, AIBaseClientBuffAddEventArgs args) => OnBuffAdd?.Invoke(sender, args);

        internal static void Reset()
        {
            OnProcessSpellCast = null;
            OnBuffAdd = null;
        }
    }

    public class AIHeroClient : AIBaseClient
    {
    }

    public class AIMinionClient : AIBaseClient
    {
    }

    public class AITurretClient : AIBaseClient
    {
    }

    public class BuffInstance
    {
        public string Name { get; set; }

        public BuffType Type { get; set; }

        public int Count { get; set; } = 1;

        public float EndTime { get; set; } = float.MaxValue;
    }

    public class SpellDataInst
    {
        public string Name { get; set; }

        public int Level { get; set; } = 1;

        public float CooldownExpires { get; set; }

        /// <summary>The damage the scenario gives this spell.</summary>
        public float Damage { get; set; } = 100f;
    }

    public class Spellbook
    {
        private readonly Dictionary<SpellSlot, SpellDataInst> spells = new Dictionary<SpellSlot, SpellDataInst>();

        public SpellDataInst GetSpell(SpellSlot slot)
        {
            if (!spells.TryGetValue(slot, out var spell))
            {
                // A slot never set up is made at level 1 (Unknown at 0), so it counts as learned;
                // in the game an unlearned spell has level 0.
                spells[slot] = spell = new SpellDataInst { Level = slot == SpellSlot.Unknown ? 0 : 1 };
            }

            return spell;
        }
    }

    public class SpellData
    {
        public string Name { get; set; }
    }

    public class AIBaseClientProcessSpellCastEventArgs : EventArgs
    {
        public SpellData SData { get; set; }

        public SpellSlot Slot { get; set; }

        public AIBaseClient Target { get; set; }
    }

    public class AIBaseClientBuffAddEventArgs : EventArgs
    {
        public BuffInstance Buff { get; set; }
    }

    public static class ObjectManager
    {
        public static AIHeroClient Player { get; internal set; }
    }
}
