using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpDX;
using EnsoulSharp;
using EnsoulSharp.SDK;

/// <summary>
/// The host's part: reads a scenario, builds the game world in the stand-in, loads the plug-in once and raises the
/// game's events. What the plug-in asks the host to do is printed by the stand-in.
/// </summary>
internal static class Scenario
{
    public static void Run(IEnumerable<string> lines, TextWriter output)
    {
        Host.Reset();
        Host.Output = output;
        var loaded = false;
        var minions = 0;

        // Loads the plug-in at most once. Lines before the first command that needs it only build
        // the world the plug-in sees when it loads. The plug-in's Main runs before Host.Load.
        void Load()
        {
            if (!loaded)
            {
                loaded = true;
                Program.Main(new string[0]);
                Host.Load();
            }
        }

        var number = 0;
        foreach (var line in lines)
        {
            number++;
            // Text after '#' is dropped and empty words are removed, so blank and comment-only
            // lines are skipped.
            var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }

            try
            {
                // Words with '=' become options and the rest become positional arguments. A word
                // such as a=b=c keeps only "b". A repeated key throws ArgumentException, which is
                // reported below.
                var options = words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => w.Split('=')[1]);
                var args = words.Where(w => !w.Contains('=')).ToArray();
                switch (args[0])
                {
                    case "player":
                    case "ally":
                    case "enemy":
                        // Enemies go on Chaos, and the player and allies on Order. The position
                        // comes from the third and fourth words.
                        var hero = Place(new AIHeroClient { CharacterName = args[1] }, args, 2, options, args[0] == "enemy" ? GameObjectTeam.Chaos : GameObjectTeam.Order);
                        if (args[0] == "player")
                        {
                            Host.SetPlayer(hero);
                        }
                        else
                        {
                            Host.Add(hero);
                        }

                        break;
                    case "minion":
                        minions++;
                        // Minions are numbered in order of appearance, so names stay unique: the
                        // third minion is "Minion3".
                        Host.Add(Place(new AIMinionClient { CharacterName = "Minion", Name = "Minion" + minions }, args, 1, options, GameObjectTeam.Chaos));
                        break;
                    case "monster":
                        Host.Add(Place(new AIMinionClient { CharacterName = args[1] }, args, 2, options, GameObjectTeam.Neutral));
                        break;
                    case "wall":
                        Host.AddWall(new Vector2(Number(args[1]), Number(args[2])), Number(args[3]));
                        break;
                    case "spell":
                        var spell = Unit(args[1]).Spellbook.GetSpell(Enum.Parse<SpellSlot>(args[2]));
                        spell.Name = args[3];
                        // The cooldown counts from the current game time. Without cd= the spell is
                        // ready now.
                        spell.CooldownExpires = Game.Time + (options.TryGetValue("cd", out var cd) ? Number(cd) : 0f);
                        // Without damage= the spell keeps the damage it had.
                        spell.Damage = options.TryGetValue("damage", out var damage) ? Number(damage) : spell.Damage;
                        break;
                    case "buff":
                        Host.AddBuff(Unit(args[1]), args[2], loaded);
                        break;
                    case "mode":
                        Orbwalker.ActiveMode = Enum.Parse<OrbwalkerMode>(args[1]);
                        break;
                    case "menu":
                        Load();
                        Host.SetMenuValue(args[1], args[2]);
                        break;
                    case "tick":
                        Load();
                        // "tick" alone runs one tick and "tick 5" runs five. Zero or a negative
                        // count runs none.
                        for (var i = args.Length > 1 ? int.Parse(args[1]) : 1; i > 0; i--)
                        {
                            Host.Tick();
                        }

                        break;
                    case "cast":
                        Load();
                        // "cast X Q on Y" aims at Y. Without "on", the target is null.
                        Host.Cast(Unit(args[1]), args[2], args.Length > 4 && args[3] == "on" ? Unit(args[4]) : null);
                        break;
                    case "dash":
                        Load();
                        // The unit must be a hero, or the cast throws InvalidCastException, which
                        // is reported for that line.
                        Host.Dash((AIHeroClient)Unit(args[1]), new Vector3(Number(args[2]), Number(args[3]), 0f), args.Length > 5 && args[4] == "on" ? Unit(args[5]) : null);
                        break;
                    case "attack":
                        Load();
                        Host.Attack(Unit(args[1]));
                        break;
                    default:
                        throw new FormatException("unknown command " + args[0]);
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidCastException || e is KeyNotFoundException)
            {
                output.WriteLine($"line {number}: {e.Message}");
            }
        }

        // The plug-in is loaded even when no line needed it.
        Load();
    }

    /// <summary>
    /// hp= and mana= are percentages of the maximum: hp=50 with MaxHealth 600 gives 300. to=x,y
    /// sets the path end.
    /// </summary>
    private static T Place<T>(T unit, string[] args, int at, Dictionary<string, string> options, GameObjectTeam team) where T : AIBaseClient
    {
        unit.Team = team;
        unit.Position = new Vector3(Number(args[at]), Number(args[at + 1]), 0f);
        unit.Health = options.TryGetValue("hp", out var hp) ? unit.MaxHealth * Number(hp) / 100 : unit.MaxHealth;
        unit.Mana = options.TryGetValue("mana", out var mana) ? unit.MaxMana * Number(mana) / 100 : unit.MaxMana;
        if (options.TryGetValue("to", out var to))
        {
            unit.PathEnd = new Vector3(Number(to.Split(',')[0]), Number(to.Split(',')[1]), 0f);
        }

        return unit;
    }

    private static AIBaseClient Unit(string name)
    {
        return Host.Find(name) ?? throw new FormatException("no unit " + name);
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse as 1.5 whatever the machine's locale.
    /// </summary>
    private static float Number(string text)
    {
        return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
    }
}
