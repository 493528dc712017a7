/*
 * Maps each concrete record type to the handler that processes it. After injection, Populate
 * registers one RecordExecutable per record type in a dictionary keyed by type, each wrapping a
 * processor method or a signal dispatch. CreateExecutable looks up the record's runtime type and
 * returns the shared wrapper, or a new MissingExecutable carrying the logger when no entry exists.
 * Several record types share one processor, and some processors expose a separate method for each
 * type they take.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using Record = BravoNor.Engine.Record;

namespace BravoNor.Game
{
	public class RecordExecutableFactory : ExecutableFactory
	{
	    /// <summary>
	    /// Filled only by Populate; it holds one executable per exact record type, and each
	    /// executable is reused for every record of that type.
	    /// </summary>
	    readonly Dictionary<Type, Executable> ExecutableMap = new Dictionary<Type, Executable> ();

		/// <summary>
		/// Unlike the processors below, this signal's Dispatch is registered directly as the
		/// handler for DiscardFromDeckRecord.
		/// </summary>
		[Inject] public DiscardFromDeckSignal OnDiscardFromDeckDeckSignal { private get; set; }

		[Inject] public PhaseStartRecordProcessor PhaseStartRecordProcessor { private get; set; }
		[Inject] public SuperBlockPhaseStartRecordProcessor SuperBlockPhaseStartRecordProcessor { private get; set; }
		[Inject] public CombatPhaseStartRecordProcessor CombatPhaseStartRecordProcessor { private get; set; }
		[Inject] public PlayCardRecordProcessor PlayCardProcessor { private get; set; }
		[Inject] public ChargeBlockMeterRecordProcessor ChargeBlockMeterRecordProcessor { private get; set; }
		[Inject] public DamageRecordProcessor DamageProcessor { private get; set; }
		[Inject] public BlockRecordProcessor BlockProcessor { private get; set; }
		[Inject] public PlaySuperblockRecordProcessor PlaySuperblockRecordProcessor { private get; set; }
		[Inject] public KeepSuperblockRecordProcessor KeepSuperblockRecordProcessor { private get; set; }
		[Inject] public CardMoveRecordProcessor CardMoveProcessor { private get; set; }
		[Inject] public PlayOneTimeEffectRecordProcessor PlayOneTimeEffectProcessor { private get; set; }
        [Inject] public BuffRecordProcessor BuffRecordProcessor { private get; set; }
        [Inject] public DrawCardRecordProcessor DrawCardRecordProcessor { private get; set; }
        [Inject] public DrawSuperpowerRecordProcessor DrawSuperpowerRecordProcessor { private get; set; }
        [Inject] public DiscardFromPlayRecordProcessor DiscardFromPlayRecordProcessor { private get; set; }
		[Inject] public GameOverRecordProcessor GameOverRecordProcessor { private get; set; }
        [Inject] public LaneCombatStartRecordProcessor LaneCombatStartRecordProcessor { private get; set; }
        [Inject] public LaneCombatEndRecordProcessor LaneCombatEndRecordProcessor { private get; set; }
        [Inject] public TriggeredAbilityStartRecordProcessor TriggeredAbilityStartRecordProcessor { private get; set; }
        /// <summary>
        /// Fully qualified because this processor lives in Assets.Scripts.Game, which this file
        /// does not import.
        /// </summary>
        [Inject] public Assets.Scripts.Game.RedirectAbilityStartRecordProcessor RedirectAbilityStartRecordProcessor { private get; set; }
        [Inject] public CreateLaneRecordProcessor CreateLaneRecordProcessor { private get; set; }
        [Inject] public StartGameRecordProcessor StartGameRecordProcessor { private get; set; }
        [Inject] public GainSunRecordProcessor GainSunRecordProcessor { private get; set; }
        [Inject] public HealRecordProcessor HealRecordProcessor { private get; set; }
        [Inject] public RevealRecordProcessor RevealRecordProcessor { private get; set; }
        [Inject] public ReturnToHandFromPlayRecordProcessor ReturnToHandFromPlayRecordProcessor { private get; set; }
		[Inject] public CardResetRecordProcessor CardResetRecordProcessor { private get; set; }
		[Inject] public TurnStartRecordProcessor TurnStartRecordProcessor { private get; set; }
		[Inject] public MulliganCardRecordProcessor MulliganCardRecordProcessor { private get; set; }
		[Inject] public EndMulliganRecordProcessor EndMulliganRecordProcessor { private get; set; }
		[Inject] public AbilityGrantedRecordProcessor AbilityGrantedRecordProcessor { private get; set; }
		[Inject] public AbilityRemovedRecordProcessor AbilityRemovedRecordProcessor { private get; set; }
		[Inject] public SunBrainRecordProcessor SunBrainRecordProcessor { private get; set; }
		[Inject] public UnslowedRecordProcessor UnslowedRecordProcessor { private get; set; }
		[Inject] public ModifySunCostRecordProcessor ModifySunCostRecordProcessor { private get; set; }
		[Inject] public MinHealthBlockRecordProcessor MinHealthBlockRecordProcessor { private get; set; }

		[Inject] public ConcedeRecordProcessor ConcedeRecordProcessor { private get; set; }

		[Inject] public MainPhaseTurnTimerStartRecordProcessor MainPhaseTurnTimerStartRecordProcessor { private get; set; }
		[Inject] public TurnTimerEndRecordProcessor TurnTimerEndRecordProcessor { private get; set; }
		[Inject] public MulliganTimerStartRecordProcessor MulliganTimerStartRecordProcessor { private get; set; }
		[Inject] public InterruptTimerStartRecordProcessor InterruptTimerStartRecordProcessor { private get; set; }
		[Inject] public PlayerPhaseEndRecordProcessor PlayerPhaseEndRecordProcessor { private get; set; }
		[Inject] public RevealPhaseEndRecordProcessor RevealPhaseEndRecordProcessor { private get; set; }

		/// <summary>
		/// Used only to build the MissingExecutable returned for unregistered record types.
		/// </summary>
		[Inject] public ChannelLogger Logger { private get; set; }

		/// <summary>
		/// Must run after injection because each method group below reads its processor property,
		/// and a processor that is still null makes the delegate creation throw
		/// NullReferenceException. Calling Populate a second time throws ArgumentException on the
		/// first duplicate type.
		/// </summary>
		[PostConstruct]
		public void Populate()
		{
			AddTypeToExecutable<DiscardFromDeckRecord> (OnDiscardFromDeckDeckSignal.Dispatch);
			// One processor handles two record types, each through its own method.
			AddTypeToExecutable<SunCountIncrementedRecord> (SunBrainRecordProcessor.ProcessIncrementRecord);
			AddTypeToExecutable<SunCostDeductedRecord>(SunBrainRecordProcessor.ProcessDeductedRecord);
			// PhaseStartRecordProcessor handles most phase records, including the draw-hand phase
			// end, through one method per record type.
			AddTypeToExecutable<DrawHandPhaseStartRecord>(PhaseStartRecordProcessor.ProcessDrawHandPhaseStartRecord);
			AddTypeToExecutable<DrawHandPhaseEndRecord>(PhaseStartRecordProcessor.ProcessDrawHandPhaseEndRecord);
            AddTypeToExecutable<MulliganPhaseStartRecord>(PhaseStartRecordProcessor.ProcessMulliganPhaseStartRecord);
            // The mulligan phase end goes to EndMulliganRecordProcessor.ProcessRecord, the same
            // handler registered for EndMulliganRecord further down.
            AddTypeToExecutable<MulliganPhaseEndRecord>(EndMulliganRecordProcessor.ProcessRecord);
            AddTypeToExecutable<ZombieMainPhaseStartRecord>(PhaseStartRecordProcessor.ProcessZombieMainPhaseStartRecord);
			AddTypeToExecutable<PlantMainPhaseStartRecord>(PhaseStartRecordProcessor.ProcessPlantMainPhaseStartRecord);
			AddTypeToExecutable<ZombieSurprisePhaseStartRecord>(PhaseStartRecordProcessor.ProcessZombieSurprisePhaseStartRecord);
            AddTypeToExecutable<PhaseResumeRecord>(PhaseStartRecordProcessor.ProcessPhaseResumeRecord);
			AddTypeToExecutable<CombatPhaseStartRecord>(CombatPhaseStartRecordProcessor.ProcessCombatPhaseStartRecord);
            AddTypeToExecutable<PlaySuperblockPhaseStartRecord>(SuperBlockPhaseStartRecordProcessor.ProcessPlaySuperblockPhaseStartRecord);
            AddTypeToExecutable<ChooseTargetPhaseStartRecord>(PhaseStartRecordProcessor.ProcessChooseTargetPhaseStartRecord);
			AddTypeToExecutable<ChooseTargetPhaseEndRecord>(PhaseStartRecordProcessor.ProcessChooseTargetPhaseEndRecord);
            AddTypeToExecutable<LaneCombatStartRecord>(LaneCombatStartRecordProcessor.ProcessRecord);
            AddTypeToExecutable<LaneCombatEndRecord>(LaneCombatEndRecordProcessor.ProcessRecord);
			// Each timer start record has its own processor, but the turn, mulligan and interrupt
			// end records below all share TurnTimerEndRecordProcessor.ProcessRecord.
			AddTypeToExecutable<StartTurnTimerRecord>(MainPhaseTurnTimerStartRecordProcessor.ProcessRecord);
			AddTypeToExecutable<EndTurnTimerRecord>(TurnTimerEndRecordProcessor.ProcessRecord);
			AddTypeToExecutable<StartMulliganTimerRecord>(MulliganTimerStartRecordProcessor.ProcessRecord);
			AddTypeToExecutable<EndMulliganTimerRecord>(TurnTimerEndRecordProcessor.ProcessRecord);
			AddTypeToExecutable<StartInterruptTimerRecord>(InterruptTimerStartRecordProcessor.ProcessRecord);
			AddTypeToExecutable<EndInterruptTimerRecord>(TurnTimerEndRecordProcessor.ProcessRecord);
			AddTypeToExecutable<PlayerPhaseEndRecord>(PlayerPhaseEndRecordProcessor.ProcessRecord);
			AddTypeToExecutable<RevealPhaseEndRecord>(RevealPhaseEndRecordProcessor.ProcessRecord);
            AddTypeToExecutable<DamageRecord>(DamageProcessor.ProcessRecord);
			AddTypeToExecutable<BlockRecord>(BlockProcessor.ProcessRecord);
			AddTypeToExecutable<ChargeBlockMeterRecord> (ChargeBlockMeterRecordProcessor.ProcessRecord);
            AddTypeToExecutable<PlaySuperblockRecord>(PlaySuperblockRecordProcessor.ProcessRecord);
            AddTypeToExecutable<KeepSuperblockRecord>(KeepSuperblockRecordProcessor.ProcessRecord);
            AddTypeToExecutable<CardMoveRecord>(CardMoveProcessor.ProcessRecord);
            AddTypeToExecutable<PlayCardToLanesRecord>(PlayCardProcessor.ProcessRecord);
            AddTypeToExecutable<PlayOneTimeEffectRecord>(PlayOneTimeEffectProcessor.ProcessRecord);
            // A LoseRecord is handled by the game-over processor.
            AddTypeToExecutable<LoseRecord>(GameOverRecordProcessor.ProcessRecord);
            AddTypeToExecutable<TriggeredAbilityStartRecord>(TriggeredAbilityStartRecordProcessor.ProcessRecord);
            // This handler filters history records by ability group, turns positive damage to the
            // redirector into animation events and marks the filtered records as processed.
            AddTypeToExecutable<RedirectAbilityStartRecord>(RedirectAbilityStartRecordProcessor.ProcessRecord);
            AddTypeToExecutable<ConcedeRecord>(ConcedeRecordProcessor.ProcessRecord);
            // Buff records and both kinds of buff expiration record all go to
            // BuffRecordProcessor.ProcessRecord, which has to accept each of these types through
            // an overload or a shared parameter type.
            AddTypeToExecutable<BuffRecord>(BuffRecordProcessor.ProcessRecord);
            AddTypeToExecutable<AttackBuffExpirationRecord>(BuffRecordProcessor.ProcessRecord);
            AddTypeToExecutable<HealthBuffExpirationRecord>(BuffRecordProcessor.ProcessRecord);
            // Drawing a whole hand and drawing one card use two methods of the same processor;
            // superpower draws use a separate processor.
            AddTypeToExecutable<DrawPlayerHandRecord>(DrawCardRecordProcessor.ProcessDrawHandRecord);
            AddTypeToExecutable<DrawCardRecord>(DrawCardRecordProcessor.ProcessDrawCardRecord);
            AddTypeToExecutable<DrawCardFromSuperpowerPoolRecord>(DrawSuperpowerRecordProcessor.ProcessRecord);
            AddTypeToExecutable<MulliganCardRecord>(MulliganCardRecordProcessor.ProcessRecord);
            AddTypeToExecutable<EndMulliganRecord>(EndMulliganRecordProcessor.ProcessRecord);
            AddTypeToExecutable<DiscardFromPlayRecord>(DiscardFromPlayRecordProcessor.ProcessRecord);
			AddTypeToExecutable<CreateLaneRecord>(CreateLaneRecordProcessor.ProcessRecord);
			AddTypeToExecutable<StartGameRecord>(StartGameRecordProcessor.ProcessRecord);
			AddTypeToExecutable<GainSunRecord>(GainSunRecordProcessor.ProcessRecord);
			AddTypeToExecutable<HealRecord>(HealRecordProcessor.ProcessRecord);
			AddTypeToExecutable<RevealRecord>(RevealRecordProcessor.ProcessRecord);
			AddTypeToExecutable<ReturnToHandFromPlayRecord>(ReturnToHandFromPlayRecordProcessor.ProcessRecord);
			// Card resets use the processor's ProcessCardResetRecord method rather than a
			// ProcessRecord method.
			AddTypeToExecutable<CardResetRecord>(CardResetRecordProcessor.ProcessCardResetRecord);
			AddTypeToExecutable<AbilityGrantedRecord>(AbilityGrantedRecordProcessor.ProcessRecord);
            AddTypeToExecutable<AbilityRemovedRecord>(AbilityRemovedRecordProcessor.ProcessRecord);
            AddTypeToExecutable<TurnStartRecord>(TurnStartRecordProcessor.ProcessRecord);
			AddTypeToExecutable<UnslowRecord>(UnslowedRecordProcessor.ProcessRecord);
			AddTypeToExecutable<ModifySunCostRecord>(ModifySunCostRecordProcessor.ProcessRecord);
			AddTypeToExecutable<MinHealthBlockRecord>(MinHealthBlockRecordProcessor.ProcessRecord);
		}

        /// <summary>
        /// Dictionary.Add throws ArgumentException if T is already registered, so each record type
        /// can map to only one handler.
        /// </summary>
        private void AddTypeToExecutable<T>(Action<T> action) where T : Record
		{
			// The key is exactly typeof(T), so a handler registered for a base record type is not
			// found for records of its subclasses.
			ExecutableMap.Add(typeof(T), new RecordExecutable<T>(action));
		}

	    /// <summary>
	    /// A null record throws NullReferenceException at the first GetType call.
	    /// </summary>
	    public Executable CreateExecutable(Record record)
        {
            // Example: a DamageRecord finds the wrapper around DamageProcessor.ProcessRecord, and
            // executing that wrapper casts the record back to DamageRecord before the call.
            if (ExecutableMap.ContainsKey(record.GetType()))
                return ExecutableMap[record.GetType()];
			
            // A new MissingExecutable is created for each unmatched record rather than cached.
            return new MissingExecutable(Logger);
        }
    }
}
