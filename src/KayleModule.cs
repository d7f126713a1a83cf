using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

internal sealed class KayleModule : IChampionModule
{
	private readonly Menu _menu;

	private readonly Spell _q;

	private readonly Spell _w;

	private readonly Spell _e;

	private readonly string _nameChampion;

	private readonly string _nameQ;

	private readonly string _nameW;

	private readonly string _nameE;

	public KayleModule(AIHeroClient heroClient, Menu mainMenu)
	{
		_nameChampion = "Kayle";
		_q = new Spell(SpellSlot.Q, 900f)
		{
			AddHitBox = true
		};
		_q.SetSkillshot(0.25f, 95f, 1600f, collision: false, SpellType.Line);
		_w = new Spell(SpellSlot.W, 900f);
		_e = new Spell(SpellSlot.E, 525f);
		_nameQ = heroClient.Spellbook.GetSpell(SpellSlot.Q).Name;
		_nameW = heroClient.Spellbook.GetSpell(SpellSlot.W).Name;
		_nameE = heroClient.Spellbook.GetSpell(SpellSlot.E).Name;
		_menu = ChampionMenuExtensions.SetChampionLogo(mainMenu.Add(new Menu(_nameChampion, DamageHelpers.GetChampionDisplayName(_nameChampion))), _nameChampion);
		_menu.Add(new MenuBool("ComboQ", "连招 Q"));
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
		if (!_menu["ComboQ"].GetValue<MenuBool>().Enabled)
		{
			return;
		}
		AIHeroClient target = TargetSelector.GetTarget(_q.Range, DamageType.Magical);
		if (target != null && target.IsValidTarget(_q.Range))
		{
			PredictionOutput prediction = _q.GetPrediction(target);
			if (prediction.Hitchance >= _q.MinHitChance)
			{
				_q.Cast(prediction.CastPosition);
			}
		}
	}

	public void ComboW()
	{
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
			_e.Cast();
		}
	}
}
