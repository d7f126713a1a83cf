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
    private static Menu drawMenu2;
    private static StringBuilder infoBuilder;
    private static FontCache titleFont;
    private static FontCache bodyFont;
    public ApheliosAutoQLogic()
    {
        QSpell = new Spell(SpellSlot.Q);
        ExtendedWSpell = new Spell(SpellSlot.W);
        SecondaryESpell = new Spell(SpellSlot.R);
        SpellExtensions.LoadSpellFromConfig(SecondaryESpell, "R", false);
        SecondaryESpell.Type = EnsoulSharp.SDK.SpellType.Circle;
        var Severum = new ApheliosSpell(SpellSlot.Q, 1450f);
        Severum.SetWeaponName("Calibrum");
        Severum.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Calibrum);
        ApheliosHelper.FirstWeapon = Severum;
        ApheliosHelper.FirstWeapon.SetSkillshot(0.25f, 60f, 1850f, true, EnsoulSharp.SDK.SpellType.Line, HitChance.Low);
        
        var Severum1 = new ApheliosSpell(SpellSlot.Q, 475f);
        Severum1.SetWeaponName("Severum");
        Severum1.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Severum);
        ApheliosHelper.SecondWeapon = Severum1;
        SpellExtensions.LoadTargetedSpellFromConfig(ApheliosHelper.SecondWeapon, "Severum");
        ApheliosHelper.SecondWeapon.Range = 550f;
        var Severum2 = new ApheliosSpell(SpellSlot.Q);
        Severum2.SetWeaponName("Gravitum");
        Severum2.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Gravitum);
        ApheliosHelper.FifthWeapon = Severum2;
        var Severum3 = new ApheliosSpell(SpellSlot.Q, 600f);
        Severum3.SetWeaponName("Infernum");
        Severum3.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Infernum);
        ApheliosHelper.ThirdWeapon = Severum3;
        SpellExtensions.LoadSpellFromConfig(ApheliosHelper.ThirdWeapon, "Infernum", false);
        ApheliosHelper.ThirdWeapon.Range = 650f;
        ApheliosHelper.ThirdWeapon.AddHitBox = true;
        var Severum4 = new ApheliosSpell(SpellSlot.Q, 500f);
        Severum4.SetWeaponName("Crescendum");
        Severum4.SetWeaponType(ApheliosSpell.ApheliosWeaponType.Crescendum);
        ApheliosHelper.FourthWeapon = Severum4;
        SpellExtensions.LoadSpellFromConfig(ApheliosHelper.FourthWeapon, "Crescendum", false);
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
        GapcloserEvents.Subscribe(new GapcloserEvents.GapcloserHandler((sender, args) =>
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
        }));
        Drawing.OnDraw += OnDraw;
    }
}
