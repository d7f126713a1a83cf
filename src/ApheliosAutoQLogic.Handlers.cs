using System;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using EnsoulSharp.SDK.Utility;
using SharpDX;
using Color = System.Drawing.Color;

/// <summary>
/// 亚菲利尔: menu and event handlers
/// </summary>
internal sealed partial class ApheliosAutoQLogic
{
    /// <summary>
    /// How long after the player gains a weapon buff before Calibrum's Q may be cast.
    /// </summary>
    private const int WeaponSwitchDelay = 250;

    /// <summary>
    /// Keys such as "ComboQ" repeat across weapon submenus. They are read through each submenu's
    /// field, so they do not clash. The sliders start at 30% mana.
    /// </summary>
    private static void BuildMenu()
    {
        var menu = ChampionMenuExtensions.SetPlayerChampionLogo(new Menu(LocalPlayer.CharacterName, LocalPlayer.CharacterName, true));
        calibrumMenu = menu.Add(new Menu("Calibrum", "Calibrum"));
        calibrumMenu.Add(new MenuBool("ComboQ", "Combo Q"));
        severumMenu = menu.Add(new Menu("Severum", "Severum"));
        severumMenu.Add(new MenuSliderButton("JungleClearQ", "Jungle clear Q when mana >= x%", 30));
        gravitumMenu = menu.Add(new Menu("Gravitum", "Gravitum"));
        gravitumMenu.Add(new MenuBool("AutoQDash", "Auto Q on a dashing enemy marked by Gravitum"));
        infernumMenu = menu.Add(new Menu("Infernum", "Infernum"));
        infernumMenu.Add(new MenuBool("ComboQ", "Combo Q after an attack"));
        infernumMenu.Add(new MenuSliderButton("JungleClearQ", "Jungle clear Q when mana >= x%", 30));
        crescendumMenu = menu.Add(new Menu("Crescendum", "Crescendum"));
        crescendumMenu.Add(new MenuBool("AutoQDash", "Auto Q on a dashing enemy marked by Gravitum"));
        // Lane clear also wants the farm toggle on.
        SpellFarmManager.InitializeMenu(menu);
        drawMenu = ChampionMenuExtensions.SetBitmapLogo(menu.Add(new Menu("Draw", "Draw settings")), ImageResources.DrawRangeBitmap());
        drawMenu.Add(new MenuBool("WeaponInfo", "Show the weapons"));
    }

    /// <summary>
    /// In combo, Calibrum's Q at the target while Calibrum is the Q weapon.
    /// </summary>
    private static void OnUpdate(EventArgs args)
    {
        // No Q until disableSwitchTick has passed. Attacks and weapon buffs push it forward.
        if (LocalPlayer.IsDead || !IsComboActive() || Variables.GameTimeTickCount < disableSwitchTick)
        {
            return;
        }

        var weapon = ApheliosHelper.GetQWeapon();
        if (weapon == null || weapon.GetWeaponType() != ApheliosSpell.ApheliosWeaponType.Calibrum || !weapon.CanCastWithin(0))
        {
            return;
        }

        var target = TargetSelector.GetTarget(ApheliosHelper.Calibrum.Range, DamageType.Physical);
        if (target != null && calibrumMenu["ComboQ"].GetValue<MenuBool>().Enabled && CastTiming.IsCastReady())
        {
            SpellExtensions.TryCastBasic(ApheliosHelper.Calibrum, target, ApheliosHelper.Calibrum.MinHitChance);
        }
    }

    private static void OnBeforeAttack(object sender, BeforeAttackEventArgs args)
    {
        // Blocks Q during the attack windup, with AttackCastDelay turned from seconds to
        // milliseconds: 0.3 s blocks 300 ms.
        disableSwitchTick = Variables.GameTimeTickCount + (int)(LocalPlayer.AttackCastDelay * 1000);
    }

    private static void OnBuffAdd(AIBaseClient sender, AIBaseClientBuffAddEventArgs args)
    {
        if (sender.IsMe && args.Buff.Name.StartsWith("ApheliosOffHandBuff"))
        {
            // Any buff whose name starts with this prefix restarts the delay, so Q waits 250 ms
            // after each weapon change.
            disableSwitchTick = Variables.GameTimeTickCount + WeaponSwitchDelay;
        }
    }

    private static void OnSpellCast(AIBaseClient sender, AIBaseClientProcessSpellCastEventArgs args)
    {
        if (sender.IsMe)
        {
            CastTiming.RecordCast(sender);
        }
    }

    /// <summary>
    /// The Q weapon and the off-hand weapon, beside the player.
    /// </summary>
    private static void OnDraw(EventArgs args)
    {
        if (LocalPlayer.IsDead || !drawMenu["WeaponInfo"].GetValue<MenuBool>().Enabled)
        {
            return;
        }

        // The builder is reused on every frame, so it is cleared first to keep old text from
        // piling up.
        infoBuilder.Clear();
        infoBuilder.Append("Q: ").Append(ApheliosHelper.GetQWeapon()?.GetWeaponName() ?? "none");
        infoBuilder.Append(", off-hand: ").Append(ApheliosHelper.GetCurrentWeapon()?.GetWeaponName() ?? "none");
        var position = Drawing.WorldToScreen(LocalPlayer.Position);
        titleFont.Draw("Aphelios", position, Color.White);
        // The weapon line is drawn 25 pixels below the title.
        bodyFont.Draw(infoBuilder.ToString(), position + new Vector2(0, 25), Color.White);
    }
}
