using EnsoulSharp;
using EnsoulSharp.SDK;

/// <summary>
/// Holds the next cast back for a short while after the player's own last cast.
/// </summary>
internal static class CastTiming
{
    private const int HoldMilliseconds = 250;

    private static AIBaseClient lastCaster;

    private static int lastCastTick;

    public static void RecordCast(AIBaseClient caster)
    {
        lastCaster = caster;
        lastCastTick = Variables.GameTimeTickCount;
    }

    public static bool IsCastReady()
    {
        return lastCaster != GameObjects.Player || Variables.GameTimeTickCount - lastCastTick > HoldMilliseconds;
    }
}
