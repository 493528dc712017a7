/*
 * Holds one shared AnimationParameter object per animator parameter name, so callers can refer to
 * a field instead of retyping the text. Each field is public, static and not readonly. It is built
 * once when the class is first used, and assigning to it replaces the object for every reader.
 * Most entries set Name through an object initializer. A few are assigned a bare string, which
 * compiles only because AnimationParameter accepts an implicit conversion from string.
 * AttackComponent reads AttackTrigger from here when it builds attack and block animations.
 */
using UnityEngine;

public class AnimatorParameters
{
	/// <summary>
	/// Suffixes such as Trigger or Bool are only part of the text. Nothing in this class records
	/// what kind of animator parameter each entry is.
	/// </summary>
	public static AnimationParameter InHandTrigger = new AnimationParameter
	{
		Name = "InHandTrigger"
	};

	public static AnimationParameter HiddenTrigger = new AnimationParameter
	{
		Name = "HiddenTrigger"
	};

	public static AnimationParameter EnterTrigger = new AnimationParameter
	{
		Name = "EnterTrigger"
	};

	public static AnimationParameter ExitTrigger = new AnimationParameter
	{
		Name = "ExitTrigger"
	};

	/// <summary>
	/// AttackComponent assigns this object as the animation parameter of every attack and block
	/// animation it creates.
	/// </summary>
	public static AnimationParameter AttackTrigger = new AnimationParameter
	{
		Name = "AttackTrigger"
	};

	public static AnimationParameter DamagedTrigger = new AnimationParameter
	{
		Name = "DamagedTrigger"
	};

	public static AnimationParameter HealedTrigger = new AnimationParameter
	{
		Name = "HealedTrigger"
	};

	public static AnimationParameter RevealTrigger = new AnimationParameter
	{
		Name = "RevealTrigger"
	};

	public static AnimationParameter FacedownTrigger = new AnimationParameter
	{
		Name = "FacedownTrigger"
	};

	public static AnimationParameter InspectTrigger = new AnimationParameter
	{
		Name = "InspectTrigger"
	};

	public static AnimationParameter CardRevealTrigger = new AnimationParameter
	{
		Name = "CardRevealTrigger"
	};

	public static AnimationParameter IdleType = new AnimationParameter
	{
		Name = "IdleType"
	};

	public static AnimationParameter Idle2Trigger = new AnimationParameter
	{
		Name = "Idle2Trigger"
	};

	public static AnimationParameter IdleQuirkyTrigger = new AnimationParameter
	{
		Name = "IdleQuirkyTrigger"
	};

	public static AnimationParameter DamagedMassiveTrigger = new AnimationParameter
	{
		Name = "DamagedMassiveTrigger"
	};

	public static AnimationParameter HeadNodTrigger = new AnimationParameter
	{
		Name = "HeadNodTrigger"
	};

	public static AnimationParameter CelebrateTrigger = new AnimationParameter
	{
		Name = "CelebrateTrigger"
	};

	public static AnimationParameter WhoaTrigger = new AnimationParameter
	{
		Name = "WhoaTrigger"
	};

	public static AnimationParameter IsLocal = new AnimationParameter
	{
		Name = "IsLocal"
	};

	/// <summary>
	/// Built from a bare string through the implicit conversion rather than an initializer.
	/// IsActiveBool and IsVisible just below are made the same way.
	/// </summary>
	public static AnimationParameter IsCompleteBool = "IsComplete";

	public static AnimationParameter IsActiveBool = "IsActive";

	public static AnimationParameter IsVisible = "IsVisible";

	public static AnimationParameter ShieldsRemaining = new AnimationParameter
	{
		Name = "ShieldsRemaining"
	};

	public static AnimationParameter BlockDown = new AnimationParameter
	{
		Name = "BlockDown"
	};

	public static AnimationParameter PrimaryPowerTrigger = new AnimationParameter
	{
		Name = "PrimaryPowerTrigger"
	};

	public static AnimationParameter SecondaryPowerTrigger = new AnimationParameter
	{
		Name = "SecondaryPowerTrigger"
	};

	public static AnimationParameter IdleTrigger = new AnimationParameter
	{
		Name = "IdleTrigger"
	};

	public static AnimationParameter DieTrigger = new AnimationParameter
	{
		Name = "DieTrigger"
	};

	public static AnimationParameter BlockTrigger = new AnimationParameter
	{
		Name = "BlockTrigger"
	};

	/// <summary>
	/// DrawTrigger is made through the string conversion instead of by setting Name. LockedTrigger,
	/// UnlockedTrigger and DownTrigger further down are made the same way.
	/// </summary>
	public static AnimationParameter DrawTrigger = "DrawTrigger";

	public static AnimationParameter WinTrigger = new AnimationParameter
	{
		Name = "WinTrigger"
	};

	public static AnimationParameter LoseTrigger = new AnimationParameter
	{
		Name = "LoseTrigger"
	};

	public static AnimationParameter LoopCount = new AnimationParameter
	{
		Name = "LoopCount"
	};

	public static AnimationParameter ImpactTrigger = new AnimationParameter
	{
		Name = "ImpactTrigger"
	};

	public static AnimationParameter AttackDown = new AnimationParameter
	{
		Name = "AttackDown"
	};

	public static AnimationParameter AbilityOneTrigger = new AnimationParameter
	{
		Name = "AbilityOneTrigger"
	};

	public static AnimationParameter AbilityTwoTrigger = new AnimationParameter
	{
		Name = "AbilityTwoTrigger"
	};

	/// <summary>
	/// The field name ends in Bool, but the stored text is TriggeringOnDeath, without the suffix.
	/// Anything that matches by text must use that form.
	/// </summary>
	public static AnimationParameter TriggeringOnDeathBool = new AnimationParameter
	{
		Name = "TriggeringOnDeath"
	};

	public static AnimationParameter AttackBuffTrigger = new AnimationParameter
	{
		Name = "AttackBuffTrigger"
	};

	public static AnimationParameter AttackDebuffTrigger = new AnimationParameter
	{
		Name = "AttackDebuffTrigger"
	};

	public static AnimationParameter HealthBuffTrigger = new AnimationParameter
	{
		Name = "HealthBuffTrigger"
	};

	public static AnimationParameter HealthDebuffTrigger = new AnimationParameter
	{
		Name = "HealthDebuffTrigger"
	};

	public static AnimationParameter NextTrigger = new AnimationParameter
	{
		Name = "NextTrigger"
	};

	public static AnimationParameter LockedTrigger = "LockedTrigger";

	public static AnimationParameter UnlockedTrigger = "UnlockedTrigger";

	public static AnimationParameter DownTrigger = "DownTrigger";

	public static AnimationParameter PackEnterTrigger = new AnimationParameter
	{
		Name = "PackEnterTrigger"
	};

	public static AnimationParameter OpenTrigger = new AnimationParameter
	{
		Name = "OpenTrigger"
	};

	public static AnimationParameter ShowUpsellTrigger = new AnimationParameter
	{
		Name = "ShowUpsellTrigger"
	};

	/// <summary>
	/// As with the other Bool fields, the stored text drops the suffix: it is IsShowing.
	/// </summary>
	public static AnimationParameter IsShowingBool = new AnimationParameter
	{
		Name = "IsShowing"
	};

	/// <summary>
	/// Here the field name and the text differ further: the stored text is Hovered, not IsHovered
	/// or IsHoveredBool.
	/// </summary>
	public static AnimationParameter IsHoveredBool = "Hovered";

	public static AnimationParameter IdleSpeed = new AnimationParameter
	{
		Name = "IdleSpeed"
	};
}
