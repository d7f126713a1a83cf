/*
 * Clears the jungle with Q and then E in the same call, but only while the spell-farm toggle is on
 * and mana is not below the jungle-clear slider. Each spell searches only neutral monsters within
 * its own range.
 */
using System.Linq;

using EnsoulSharp;
using EnsoulSharp.SDK;

internal sealed partial class SeraphineScript
{
    #region Methods

    /// <summary>
    /// Q and E on the jungle monsters in range, as LaneClear does for minions; one monster is enough.
    /// </summary>
    private static void JungleClear()
    {
        if (!SpellFarmManager.IsSpellFarmEnabled())
        {
            return;
        }

        // A mana percent equal to the slider still clears; only a lower value stops both spells.
        if (Player.ManaPercent < SeraphineMenu.SeraphineClearMenu.JungleClearMana.Value)
        {
            return;
        }

        if (SeraphineMenu.SeraphineClearMenu.JungleClearQ.Enabled && Q.IsReady())
        {
            // Q looks for a circular area and E for a line, so each spell is aimed at its own
            // shape's best spot.
            var loc = Q.GetCircularFarmLocation(GameObjects.Jungle.Where(m => m.IsValidTarget(Q.Range)));

            if (loc.MinionsHit >= 1)
            {
                Q.Cast(loc.Position);
            }
        }

        if (SeraphineMenu.SeraphineClearMenu.JungleClearE.Enabled && E.IsReady())
        {
            var loc = E.GetLineFarmLocation(GameObjects.Jungle.Where(m => m.IsValidTarget(E.Range)));

            if (loc.MinionsHit >= 1)
            {
                E.Cast(loc.Position);
            }
        }
    }

    #endregion
}
