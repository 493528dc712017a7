/*
 * Names each kind of game record, from turn, phase and mulligan boundaries through card moves,
 * combat, damage, ability changes, timers and conceding.
 */
namespace BravoNor.Engine.Records
{
	/// <summary>
	/// Values are implicit and follow declaration order, so inserting, removing or reordering a
	/// member changes the number of every later member.
	/// </summary>
	public enum RecordType
	{
		/// <summary>
		/// Default is 0, so an unset RecordType field reads as Default.
		/// </summary>
		Default,
		TurnStartComplete,
		PlayOneTimeEffect,
		PlayCardToLanes,
		Damage,
		Block,
		Buff,
		ZombieMainPhaseStart,
		PlantMainPhaseStart,
		ZombieSurprisePhaseStart,
		PhaseResume,
		DrawHandPhaseStart,
		DrawHandPhaseEnd,
		MulliganPhaseStart,
		MulliganPhaseEnd,
		LaneCombatStart,
		TriggeredAbilityStart,
		PlaySuperblockPhaseStart,
		PlaySuperblock,
		KeepSuperblock,
		ChooseTargetPhaseStart,
		ChooseTargetPhaseEnd,
		CreateLane,
		CardMove,
		GainSun,
		Heal,
		Reveal,
		ReturnToHandFromPlay,
		CreateCard,
		TurnStart,
		MulliganCard,
		EndMulligan,
		DeadlyDamage,
		AbilityGranted,
		AbilityRemoved,
		DrawPlayerHand,
		SlowRecord,
		UnslowRecord,
		CombatStart,
		CombatEnd,
		LoseRecord,
		ChargeBlockMeterRecord,
		DrawCard,
		ModifySunCost,
		Destroy,
		DiscardFromPlay,
		NullDamage,
		TurnIntoGravestone,
		TransformIntoCard,
		ShuffleGravestone,
		MinHealthBlock,
		RedirectAbilityStart,
		CardReset,
		DrawCardFromSuperpowerPool,
		PlayerPhaseEnd,
		StartTurnTimer,
		EndTurnTimer,
		StartMulliganTimer,
		EndMulliganTimer,
		StartInterruptTimer,
		EndInterruptTimer,
		ConcedeRecord,
		RevealPhaseEnd
	}
}
