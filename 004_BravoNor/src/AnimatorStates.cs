/*
 * Collects the animator state names the game refers to, each wrapped in the same
 * AnimationParameter type used for parameters. Entries whose text contains a dot, such as Base
 * Layer.Block or Idle.Quirky Idle, follow Unity's parent.child path form and name a state inside a
 * layer or sub-state machine. Entries without a dot carry only the short state name. As in the
 * parameter list, every field is a mutable static built on first use. A few are produced from bare
 * strings through AnimationParameter's implicit conversion.
 */
using UnityEngine;

public class AnimatorStates
{
	public static AnimationParameter InHandState = new AnimationParameter
	{
		Name = "InHand"
	};

	public static AnimationParameter HiddenState = new AnimationParameter
	{
		Name = "Hidden"
	};

	public static AnimationParameter EnterState = new AnimationParameter
	{
		Name = "Enter"
	};

	public static AnimationParameter ExitState = new AnimationParameter
	{
		Name = "Exit"
	};

	/// <summary>
	/// AttackComponent uses this short name for melee attackers and the Base Layer.Attack path
	/// below for all other attackers.
	/// </summary>
	public static AnimationParameter AttackState = new AnimationParameter
	{
		Name = "Attack"
	};

	public static AnimationParameter DamagedState = new AnimationParameter
	{
		Name = "Damaged"
	};

	public static AnimationParameter IdleState = new AnimationParameter
	{
		Name = "Idle"
	};

	/// <summary>
	/// Idle.* entries address states under an Idle parent. The text, not the field name, is what
	/// identifies the state.
	/// </summary>
	public static AnimationParameter Idle1State = new AnimationParameter
	{
		Name = "Idle.Idle 2"
	};

	public static AnimationParameter Idle2State = new AnimationParameter
	{
		Name = "Idle.Idle 2"
	};

	public static AnimationParameter IdleQuirkyState = new AnimationParameter
	{
		Name = "Idle.Quirky Idle"
	};

	public static AnimationParameter IdleTenseState = new AnimationParameter
	{
		Name = "Idle.Tense Idle"
	};

	public static AnimationParameter IdleThinkingState = new AnimationParameter
	{
		Name = "Idle.Thinking Idle"
	};

	public static AnimationParameter DamagedMassiveState = new AnimationParameter
	{
		Name = "Damaged Massive"
	};

	public static AnimationParameter HeadNodState = new AnimationParameter
	{
		Name = "Head Nod"
	};

	public static AnimationParameter CelebrateState = new AnimationParameter
	{
		Name = "Celebrate"
	};

	public static AnimationParameter WhoaState = new AnimationParameter
	{
		Name = "Whoa"
	};

	public static AnimationParameter DieState = new AnimationParameter
	{
		Name = "Die"
	};

	public static AnimationParameter BlockState = new AnimationParameter
	{
		Name = "Block"
	};

	/// <summary>
	/// A path-form Block state on Base Layer. BlockState above holds only the short name Block.
	/// </summary>
	public static AnimationParameter ShieldBlockState = new AnimationParameter
	{
		Name = "Base Layer.Block"
	};

	public static AnimationParameter WinState = new AnimationParameter
	{
		Name = "Win"
	};

	public static AnimationParameter LoseState = new AnimationParameter
	{
		Name = "Lose"
	};

	public static AnimationParameter ImpactState = new AnimationParameter
	{
		Name = "Impact"
	};

	/// <summary>
	/// Both ability states are given with the Base Layer prefix and an underscore in the state
	/// name.
	/// </summary>
	public static AnimationParameter AbilityOneState = new AnimationParameter
	{
		Name = "Base Layer.Ability_One"
	};

	public static AnimationParameter AbilityTwoState = new AnimationParameter
	{
		Name = "Base Layer.Ability_Two"
	};

	public static AnimationParameter HealthBuffState = new AnimationParameter
	{
		Name = "HealthBuff"
	};

	public static AnimationParameter HealthDebuffState = new AnimationParameter
	{
		Name = "HealthDebuff"
	};

	public static AnimationParameter AttackBuffState = new AnimationParameter
	{
		Name = "AttackBuff"
	};

	public static AnimationParameter AttackDebuffState = new AnimationParameter
	{
		Name = "AttackDebuff"
	};

	/// <summary>
	/// Attack_Up and Attack_Down are addressed under an Attack parent, whereas AttackSubState
	/// spells out the full Base Layer.Attack path.
	/// </summary>
	public static AnimationParameter AttackUpState = new AnimationParameter
	{
		Name = "Attack.Attack_Up"
	};

	public static AnimationParameter AttackDownState = new AnimationParameter
	{
		Name = "Attack.Attack_Down"
	};

	/// <summary>
	/// Full path of Attack on Base Layer. AttackComponent chooses it for attackers whose IsMelee
	/// flag is false.
	/// </summary>
	public static AnimationParameter AttackSubState = new AnimationParameter
	{
		Name = "Base Layer.Attack"
	};

	/// <summary>
	/// These four are made from bare strings through the implicit conversion. Their texts,
	/// Block_Up, Block_Down, Exit_Up and Exit_Down, do not match the field names.
	/// </summary>
	public static AnimationParameter BlockIdleUp = "Block_Up";

	public static AnimationParameter BlockIdleDown = "Block_Down";

	public static AnimationParameter BlockCardSpawningStateUp = "Exit_Up";

	public static AnimationParameter BlockCardSpawningStateDown = "Exit_Down";

	/// <summary>
	/// In the pack screen entries the field names reword the stored text. For example,
	/// PackOpenScreenIdleState holds PackScreenIdle.
	/// </summary>
	public static AnimationParameter PackOpenScreenIdleState = new AnimationParameter
	{
		Name = "PackScreenIdle"
	};

	public static AnimationParameter PackOpenScreenIntroState = new AnimationParameter
	{
		Name = "PackScreenIntro"
	};

	public static AnimationParameter PackScreenCollectRewards = new AnimationParameter
	{
		Name = "PackScreenCollectRewards"
	};

	public static AnimationParameter PackOpenScreenNextBoosterUpsell = new AnimationParameter
	{
		Name = "PackScreenNextBoosterUpsell"
	};

	public static AnimationParameter PackRewardHolderCollectRewards = new AnimationParameter
	{
		Name = "PackRewardHolder_CollectRewards"
	};

	public static AnimationParameter PackRewardHolderCollectLotsOfRewards = new AnimationParameter
	{
		Name = "PackRewardHolder_CollectLotsOfRewards"
	};

	public static AnimationParameter PackRewardRevealState = new AnimationParameter
	{
		Name = "PackRewardReveal"
	};

	public static AnimationParameter PackRewardIdleState = new AnimationParameter
	{
		Name = "PackRewardIdle"
	};

	public static AnimationParameter PackPositionSpin = new AnimationParameter
	{
		Name = "PackPositionSpin"
	};

	public static AnimationParameter InspectState = new AnimationParameter
	{
		Name = "Inspect"
	};

	public static AnimationParameter IntroState = new AnimationParameter
	{
		Name = "Intro"
	};

	public static AnimationParameter DoneState = new AnimationParameter
	{
		Name = "Done"
	};

	public static AnimationParameter CardRevealState = new AnimationParameter
	{
		Name = "CardReveal"
	};
}
