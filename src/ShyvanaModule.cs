using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

internal sealed class ShyvanaModule : IChampionModule
{
	private readonly Menu _menu;

	private readonly Spell _q;

	private readonly Spell _w;

	private readonly Spell _e;

	private readonly string _nameChampion;

	private readonly string _nameQ;

	private readonly string _nameW;

	private readonly string _nameE;

	public ShyvanaModule(AIHeroClient heroClient, Menu mainMenu)
	{
		_nameChampion = "Shyvana";
		_q = new Spell(SpellSlot.Q);
		_w = new Spell(SpellSlot.W, 350f);
		_e = new Spell(SpellSlot.E, 925f)
		{
			AddHitBox = true
		};
		_e.SetSkillshot(0.25f, 60f, 1700f, collision: false, SpellType.Line);
		_nameQ = heroClient.Spellbook.GetSpell(SpellSlot.Q).Name;
		_nameW = heroClient.Spellbook.GetSpell(SpellSlot.W).Name;
		_nameE = heroClient.Spellbook.GetSpell(SpellSlot.E).Name;
		_menu = ChampionMenuExtensions.SetChampionLogo(mainMenu.Add(new Menu(_nameChampion, DamageHelpers.GetChampionDisplayName(_nameChampion))), _nameChampion);
		_menu.Add(new MenuBool("ComboQ", "连招 Q"));
		_menu.Add(new MenuBool("ComboW", "连招 W"));
		_menu.Add(new MenuBool("ComboE", "连招 E"));
	}

	public string GetName() => _nameChampion;

	public bool IsActive() => SharedState.QName == _nameQ || SharedState.WName == _nameW || SharedState.EName == _nameE;

	public void ApplyHitChances()
	{
		_q.MinHitChance = SharedState.QHitChance;
		_w.MinHitChance = SharedState.WHitChance;
		_e.MinHitChance = SharedState.EHitChance;
	}

	public void ComboQ()
	{
		if (_menu["ComboQ"].GetValue<MenuBool>().Enabled && Orbwalker.CanAttack() && Orbwalker.GetTarget() is AIHeroClient hero && hero.IsValidTarget())
		{
			_q.Cast();
		}
	}

	public void ComboW()
	{
		if (!_menu["ComboW"].GetValue<MenuBool>().Enabled)
		{
			return;
		}
		AIHeroClient target = TargetSelector.GetTarget(_w.Range, DamageType.Magical);
		if (target != null && target.IsValidTarget(_w.Range))
		{
			_w.Cast();
		}
	}

	public void ComboE()
	{
		if (!_menu["ComboE"].GetValue<MenuBool>().Enabled)
		{
			return;
		}
		AIHeroClient target = TargetSelector.GetTarget(_e.Range, DamageType.Magical);
		if (target != null && target.IsValidTarget(_e.Range))
		{
			PredictionOutput prediction = SpellExtensions.PredictWithOptions(_e, target, false, -1f, new CollisionObjects[] { CollisionObjects.Walls });
			if (prediction.Hitchance >= _e.MinHitChance)
			{
				_e.Cast(prediction.CastPosition);
			}
		}
	}
}
