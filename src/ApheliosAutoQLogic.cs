using System;
using System.Linq;
using System.Text;
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using EnsoulSharp.SDK.MenuUI.Values;
using EnsoulSharp.SDK.Rendering;
using EnsoulSharp.SDK.Rendering.Caches;
using EnsoulSharp.SDK.Utility;
using SharpDX;
using SharpDX.Direct3D9;
using Color = System.Drawing.Color;

/// <summary>
/// 亚菲利尔
/// </summary>
internal sealed partial class ApheliosAutoQLogic : OrbwalkerModeState
{
    private static int disableSwitchTick;
    private static Menu calibrumMenu;
    private static Menu severumMenu;
    private static Menu gravitumMenu;
    private static Menu infernumMenu;
    private static Menu crescendumMenu;
    private static Menu drawMenu;
    private static StringBuilder infoBuilder;
    private static FontCache titleFont;
    private static FontCache bodyFont;
    public ApheliosAutoQLogic()
    {
        QSpell = new Spell(SpellSlot.Q);
        WSpell = new Spell(SpellSlot.W);
        RSpell = new Spell(SpellSlot.R);
        SpellExtensions.LoadSpellFromConfig(RSpell, "R", false);
        RSpell.Type = EnsoulSharp.SDK.SpellType.Circle;
        var calibrum = new ApheliosSpell(SpellSlot.Q, 1450f);
        calibrum.SetWeaponName("Calibrum");
        calibrum.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Calibrum);
        ApheliosHelper.Calibrum = calibrum;
        ApheliosHelper.Calibrum.SetSkillshot(0.25f, 60f, 1850f, true, EnsoulSharp.SDK.SpellType.Line, HitChance.Low);
        
        var severum = new ApheliosSpell(SpellSlot.Q, 475f);
        severum.SetWeaponName("Severum");
        severum.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Severum);
        ApheliosHelper.Severum = severum;
        SpellExtensions.LoadTargetedSpellFromConfig(ApheliosHelper.Severum, "Severum");
        ApheliosHelper.Severum.Range = 550f;
        var gravitum = new ApheliosSpell(SpellSlot.Q);
        gravitum.SetWeaponName("Gravitum");
        gravitum.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Gravitum);
        ApheliosHelper.Gravitum = gravitum;
        var infernum = new ApheliosSpell(SpellSlot.Q, 600f);
        infernum.SetWeaponName("Infernum");
        infernum.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Infernum);
        ApheliosHelper.Infernum = infernum;
        SpellExtensions.LoadSpellFromConfig(ApheliosHelper.Infernum, "Infernum", false);
        ApheliosHelper.Infernum.Range = 650f;
        ApheliosHelper.Infernum.AddHitBox = true;
        var crescendum = new ApheliosSpell(SpellSlot.Q, 500f);
        crescendum.SetWeaponName("Crescendum");
        crescendum.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Crescendum);
        ApheliosHelper.Crescendum = crescendum;
        SpellExtensions.LoadSpellFromConfig(ApheliosHelper.Crescendum, "Crescendum", false);
        BuildMenu();
        
        titleFont = TextRender.CreateFont(new FontCache.DrawFontDescription
        {
            FaceName = "微软雅黑",
            Height = 25,
            Weight = FontCache.DrawFontWeight.Light,
            OutputPrecision = FontPrecision.Default,
            Quality = FontQuality.ClearType
        });
        bodyFont = TextRender.CreateFont(new FontCache.DrawFontDescription
        {
            FaceName = "微软雅黑",
            Height = 20,
            Weight = FontCache.DrawFontWeight.Light,
            OutputPrecision = FontPrecision.Default,
            Quality = FontQuality.ClearType
        });
        infoBuilder = new StringBuilder();
        
        AIBaseClient.OnProcessSpellCast += OnSpellCast;
        AIBaseClient.OnBuffAdd += OnBuffAdd;
        Game.OnUpdate += OnUpdate;
        Orbwalker.OnBeforeAttack += OnBeforeAttack;
        Orbwalker.OnAfterAttack += (sender, args) =>
        {
            if (IsComboActive())
            {
                var weapon = ApheliosHelper.GetQWeapon();
                if (weapon == null || weapon.GetWeaponType() != ApheliosSpell.ApheliosWeaponType.Infernum || !weapon.CanCastWithin(0)) return;
                if (ApheliosHelper.GetCurrentWeapon() == null) return;
                var heroTarget = args.Target as AIHeroClient;
                if (heroTarget == null || !heroTarget.IsValidTarget()) return;
                if (infernumMenu["ComboQ"].GetValue<MenuBool>().Enabled && CastTiming.IsCastReady() && SpellExtensions.TryCastBasic(weapon, heroTarget, HitChance.Low) == CastStates.SuccessfullyCasted) return;
            }
            if (IsLaneClearAllowed())
            {
                var target = args.Target as AIMinionClient;
                if (target == null || !target.IsValid || !target.IsJungle()) return;
                if (!target.IsValidTarget()) return;
                if ((target.GetJungleType() & JungleType.Large) == JungleType.Large) return;
                if (target.CharacterName.Contains("Crab")) return;
                var weapon = ApheliosHelper.GetQWeapon();
                if (weapon == null || !weapon.CanCastWithin(0)) return;
                if (weapon.GetWeaponType() == ApheliosSpell.ApheliosWeaponType.Severum)
                {
                    if (!severumMenu["JungleClearQ"].GetValue<MenuSliderButton>().Enabled) return;
                    if (LocalPlayer.ManaPercent < severumMenu["JungleClearQ"].GetValue<MenuSliderButton>().Value) return;
                    if (target.IsValidTarget(weapon.Range)) weapon.Cast();
                }
                if (weapon.GetWeaponType() == ApheliosSpell.ApheliosWeaponType.Infernum)
                {
                    if (!infernumMenu["JungleClearQ"].GetValue<MenuSliderButton>().Enabled) return;
                    if (LocalPlayer.ManaPercent < infernumMenu["JungleClearQ"].GetValue<MenuSliderButton>().Value) return;
                    if (target.IsValidTarget(weapon.Range)) SpellExtensions.TryCastBasic(weapon, target, HitChance.Low);
                }
            }
        };
        GapcloserEvents.Subscribe((sender, args) =>
        {
            if (LocalPlayer == null || LocalPlayer.IsDead || LocalPlayer.IsRecalling())
            {
                return;
            }
            // Disable on chat open or shop open
            if (MenuGUI.IsChatOpen || MenuGUI.IsShopOpen)
            {
                return;
            }
            if (sender == null || !sender.IsValidTarget()) return;
            if (!sender.IsValidTarget(1800) || !sender.HasBuff("ApheliosGravitumDebuff")) return;
            if(sender.CharacterName=="Caitlyn" || sender.CharacterName=="Vayne") return;
            if (ApheliosHelper.GetQWeapon() == null) return;
            if (gravitumMenu["AutoQDash"].GetValue<MenuBool>().Enabled && ApheliosHelper.GetQWeapon().GetWeaponType() == ApheliosSpell.ApheliosWeaponType.Gravitum && ApheliosHelper.GetQWeapon().CanCastWithin(0))
            {
                QSpell.Cast();
            }
            if (crescendumMenu["AutoQDash"].GetValue<MenuBool>().Enabled && ApheliosHelper.GetQWeapon().GetWeaponType() == ApheliosSpell.ApheliosWeaponType.Crescendum && ApheliosHelper.GetQWeapon().CanCastWithin(0))
            {
                QSpell.Cast();
            }
        });
        Drawing.OnDraw += OnDraw;
    }
}
