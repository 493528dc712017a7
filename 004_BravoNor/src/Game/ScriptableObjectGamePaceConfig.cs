/*
 * A ScriptableObject holding the timing values that pace a game: AI delays, combat steps, reveal,
 * intro and buff delays, phase text and the concede message. It exposes them through the
 * GamePaceConfig properties, which read, and mostly write, the serialized fields directly.
 * Deserialize fills RecordDelayMap with one lambda per record type, each returning its matching
 * field. Because the lambdas read the field when called, later edits to those fields take effect
 * without calling Deserialize again. Until Deserialize runs, the map is empty.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Records;
using UnityEngine;

namespace BravoNor.Game
{
    public class ScriptableObjectGamePaceConfig : ScriptableObject, GamePaceConfig
    {
        public float AiThinking = 2.5f;
        public float AiPlayCard = 0.4f;
        public float EndGame = 1f;
        public float StartGameToDrawCard = 2.5f;
        public float CombatPhaseStart = 1f;
        public float CombatPhaseEnd = 1.5f;
        public float CombatLaneSwitch = 0.1f;
        public float CombatAttack = 0.5f;
        public float CombatBlock = 1f;
        public float PhaseTextDelay = 1f;
        /// <summary>
        /// Default 0.2, stored as given and passed through AttackSpeedBonus unchanged.
        /// </summary>
        public float AttackSpeedBonusPercent = 0.2f;
        public float DelayBetweenRevealedCards = 0.5f;
        public float DelayBetweenHeroIntros = 0.5f;
        public float GravestoneTooltipTime = 2f;
        public float BuffDelay = 0.2f;
        /// <summary>
        /// Both auto flags default to false because they have no initializer.
        /// </summary>
        public bool AutoSkipSurprisePhase;
        public bool AutoEndSuperBlockPhase;
        public float TimeToShowConcedeMessage = 2.0f;

        public float AiThinkingDelay
        {
            get { return AiThinking; }
            set { AiThinking = value; }
        }

        public float AiPlayCardDelay
        {
            get { return AiPlayCard; }
            set { AiPlayCard = value; }
        }

        public float EndGameDelay
        {
            get { return EndGame; }
            set { EndGame = value; }
        }

        public float MinimumTimeToShowPhaseText
        {
            get { return PhaseTextDelay; }
            set { PhaseTextDelay = value; }
        }

        public float AttackSpeedBonus
        {
            get { return AttackSpeedBonusPercent; }
            set { AttackSpeedBonusPercent = value; }
        }

        /// <summary>
        /// Read-only, like HeroIntroDelay, ConcedeMessageTime and the two auto flags; those values
        /// change only through their fields.
        /// </summary>
        public float RevealDelay
        {
            get { return DelayBetweenRevealedCards; }
        }

        public float HeroIntroDelay
        {
            get { return DelayBetweenHeroIntros; }
        }

        public float RevealTooltipTime
        {
            get { return GravestoneTooltipTime; }
            set { GravestoneTooltipTime = value; }
        }

        public float BuffDelayTime
        {
            get { return BuffDelay; }
            set { BuffDelay = value; }
        }

        public float ConcedeMessageTime
        {
            get { return TimeToShowConcedeMessage; }
        }

        public bool ShouldAutoSkipSurprisePhase
        {
            get { return AutoSkipSurprisePhase; }
        }

        public bool ShouldAutoEndSuperBlockPhase
        {
            get { return AutoEndSuperBlockPhase; }
        }

        /// <summary>
        /// The public field and the property share one dictionary. Assigning the property replaces
        /// it, and a later Deserialize writes into the new one.
        /// </summary>
        public Dictionary<Type, Func<float>> RecordDelay = new Dictionary<Type, Func<float>>();
        public Dictionary<Type, Func<float>> RecordDelayMap
        {
            get { return RecordDelay; }
            set { RecordDelay = value; }
        }

        /// <summary>
        /// Uses indexer assignment, so calling it again overwrites the same six keys instead of
        /// throwing on duplicates.
        /// </summary>
        public void Deserialize()
        {
            RecordDelay[typeof(StartGameRecord)] = () => StartGameToDrawCard;
            RecordDelay[typeof(CombatPhaseStartRecord)] = () => CombatPhaseStart;
            RecordDelay[typeof(CombatPhaseEndRecord)] = () => CombatPhaseEnd;
            RecordDelay[typeof(LaneCombatStartRecord)] = () => CombatLaneSwitch;
            RecordDelay[typeof(DamageRecord)] = () => CombatAttack;
            RecordDelay[typeof(BlockRecord)] = () => CombatBlock;
        }
    }
}
