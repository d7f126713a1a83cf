// Stand-in for the EnsoulSharp platform and the game: the host's side, where the example builds the world, raises the
// game's events and reads what the plug-in asked the host to do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpDX;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

namespace EnsoulSharp
{
    public static class Host
    {
        internal static readonly List<Menu> RootMenus = new List<Menu>();

        /// <summary>Where the host's actions are printed, one line each.</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        /// <summary>Game time that one update takes, in seconds.</summary>
        public const float TickSeconds = 0.1f;

        internal static void Print(string line) => Output.WriteLine(line);

        /// <summary>An empty world with no handlers, as before a game.</summary>
        public static void Reset()
        {
            GameObjects.All.Clear();
            NavMesh.Walls.Clear();
            RootMenus.Clear();
            ObjectManager.Player = null;
            TargetSelector.SelectedTarget = null;
            Game.Reset();
            Drawing.Reset();
            GameEvent.Reset();
            AIBaseClient.Reset();
            Orbwalker.Reset();
            GapcloserEvents.Reset();
        }

        /// <summary>Puts a unit in the world; a hero's spells are named after it (KayleQ) until set.</summary>
        public static T Add<T>(T unit) where T : AIBaseClient
        {
            unit.Name ??= unit.CharacterName;
            if (unit is AIHeroClient)
            {
                foreach (var slot in new[] { SpellSlot.Q, SpellSlot.W, SpellSlot.E, SpellSlot.R })
                {
                    unit.Spellbook.GetSpell(slot).Name ??= unit.CharacterName + slot;
                }
            }

            GameObjects.All.Add(unit);
            return unit;
        }

        public static void SetPlayer(AIHeroClient hero) => ObjectManager.Player = Add(hero);

        public static AIBaseClient Find(string name) =>
            name == "player" ? ObjectManager.Player : GameObjects.All.FirstOrDefault(u => u.Name == name);

        public static void AddWall(Vector2 center, float radius) => NavMesh.Walls.Add((center, radius));

        /// <summary>Raises the game-load event, then prints every menu item.</summary>
        public static void Load()
        {
            GameEvent.Raise();
            foreach (var root in RootMenus)
            {
                PrintMenu(root, root.Name);
            }
        }

        /// <summary>One game update: the clock moves on, then the update and draw events.</summary>
        public static void Tick()
        {
            Game.Time += TickSeconds;
            Game.Raise();
            Drawing.Raise();
        }

        /// <summary>The unit casts the spell it has by that name (or an attack, for a name it has no spell by).</summary>
        public static void Cast(AIBaseClient sender, string spellName, AIBaseClient target)
        {
            var slot = new[] { SpellSlot.Q, SpellSlot.W, SpellSlot.E, SpellSlot.R }.Where(s => sender.Spellbook.GetSpell(s).Name == spellName).DefaultIfEmpty(SpellSlot.Unknown).First();
            AIBaseClient.Raise(sender, new AIBaseClientProcessSpellCastEventArgs
            {
                SData = new SpellData { Name = spellName }, Slot = slot, Target = target
            });
        }

        public static void Dash(AIHeroClient sender, Vector3 end, AIBaseClient target) =>
            GapcloserEvents.Raise(sender, new GapcloserEvents.GapcloserArgs2 { Target = target, EndPosition = end });

        /// <summary>The player attacks the target: the before-attack, then the after-attack event.</summary>
        public static void Attack(AIBaseClient target) => Orbwalker.Attack(target);

        public static void AddBuff(AIBaseClient unit, string name, bool raise)
        {
            var buff = new BuffInstance { Name = name };
            unit.Buffs.Add(buff);
            if (raise)
            {
                AIBaseClient.Raise(unit, new AIBaseClientBuffAddEventArgs { Buff = buff });
            }
        }

        /// <summary>Sets a menu item, found by its '/'-separated path of names from the root menu.</summary>
        public static void SetMenuValue(string path, string value)
        {
            var names = path.Split('/');
            AMenuComponent item = RootMenus.FirstOrDefault(m => m.Name == names[0]);
            foreach (var name in names.Skip(1))
            {
                item = item?[name];
            }

            (item ?? throw new FormatException("no menu item " + path)).SetValue(value);
        }

        private static void PrintMenu(Menu menu, string path)
        {
            foreach (var component in menu.Components)
            {
                if (component is Menu sub)
                {
                    PrintMenu(sub, path + "/" + sub.Name);
                }
                else if (component.ValueText != null)
                {
                    Print($"menu {path}/{component.Name} = {component.ValueText}");
                }
            }
        }
    }
}
