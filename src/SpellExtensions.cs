using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI.Values;
using EnsoulSharp.SDK.Rendering;
using SharpDX;

/// <summary>
/// Spell set-up from the spell settings table (SpellSettings.csv), prediction, casting and range drawing.
/// </summary>
internal static class SpellExtensions
{
    private static Dictionary<string, float[]> settings;

    /// <summary>
    /// The table's range, delay, width and speed for the player's champion and the key, or null when it has no entry.
    /// </summary>
    private static float[] FindSettings(string key)
    {
        if (settings == null)
        {
            using var reader = new StreamReader(typeof(SpellExtensions).Assembly.GetManifestResourceStream("SpellSettings.csv"));
            settings = reader.ReadToEnd().Split('\n').Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Trim().Split(','))
                .ToDictionary(f => f[0] + "/" + f[1], f => f.Skip(2).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray());
        }

        return settings.TryGetValue(GameObjects.Player.CharacterName + "/" + key, out var values) ? values : null;
    }

    /// <summary>
    /// Makes the spell a skillshot with the table's values, keeping its type (a line when it has none).
    /// </summary>
    public static void LoadSpellFromConfig(Spell spell, string key, bool collision)
    {
        var values = FindSettings(key);
        if (values == null)
        {
            return;
        }

        spell.Range = values[0];
        spell.SetSkillshot(values[1], values[2], values[3], collision, spell.Type == SpellType.None ? SpellType.Line : spell.Type, spell.MinHitChance);
    }

    public static void LoadRangeFromConfig(Spell spell, string key)
    {
        var values = FindSettings(key);
        if (values != null)
        {
            spell.Range = values[0];
        }
    }

    /// <summary>
    /// A spell cast on a unit: the table's range and delay.
    /// </summary>
    public static void LoadTargetedSpellFromConfig(Spell spell, string key)
    {
        var values = FindSettings(key);
        if (values != null)
        {
            spell.Range = values[0];
            spell.Delay = values[1];
        }
    }

    public static PredictionOutput PredictWithOptions(Spell spell, AIBaseClient target, bool aoe, float overrideRange, CollisionObjects[] collisionObjects)
    {
        return spell.GetPrediction(target, aoe, overrideRange, collisionObjects);
    }

    /// <summary>
    /// A skillshot is cast where the prediction puts the unit, when it reaches the hit chance; any other spell on the unit.
    /// </summary>
    public static CastStates TryCastBasic(Spell spell, AIBaseClient unit, HitChance hitChance)
    {
        if (!spell.IsReady())
        {
            return CastStates.NotReady;
        }

        if (!unit.IsValidTarget(spell.Range + (spell.AddHitBox ? unit.BoundingRadius : 0f)))
        {
            return CastStates.OutOfRange;
        }

        if (!spell.IsSkillShot)
        {
            return spell.Cast(unit) ? CastStates.SuccessfullyCasted : CastStates.NotCasted;
        }

        var output = spell.GetPrediction(unit);
        if (output.Hitchance < hitChance)
        {
            return CastStates.LowHitChance;
        }

        return spell.Cast(output.CastPosition) ? CastStates.SuccessfullyCasted : CastStates.NotCasted;
    }

    /// <summary>
    /// A circle of the spell's range (plus the extra range) around the position, or the player when none is given.
    /// </summary>
    public static void DrawRange(Spell spell, Color color, bool onlyReady, int thickness, float extraRange, Vector3 position)
    {
        if (onlyReady && !spell.IsReady())
        {
            return;
        }

        CircleRender.Draw(position.IsValid() ? position : GameObjects.Player.Position, spell.Range + extraRange, color, thickness);
    }
}
