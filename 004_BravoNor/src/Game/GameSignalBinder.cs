/*
 * Registers many of the game's signal types as singletons in a Strange injection binder, and
 * declares the game's signal types. Each signal type is an empty subclass of Strange's Signal, and
 * its generic arguments fix the payload that a dispatch passes to listeners. Each bound signal
 * resolves to one shared instance. So a class that injects it to dispatch, and a class that
 * injects it to add a listener, both work through the same object. AddBindings binds only some of
 * the signals declared here. GameSetupCompleteSignal, GameReadySignal and the match-result signals
 * in this file are not registered by it.
 */
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Engine.Records;
using BravoNor.Core.Utilities;
using BravoNor.Progression;
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
    public static class GameSignalBinder
    {
        /// <summary>
        /// Each Bind call names a different type exactly once, so the order of the calls does not
        /// change what is injected. The blank-line groups are only for reading. The bindings can
        /// serve only objects that are injected after this method has run on the binder.
        /// </summary>
        public static void AddBindings(IInjectionBinder binder)
        {
            // GameStateUpdatedSignal carries no payload. DiscardFromDeckSignal passes a
            // DiscardFromDeckRecord, so its listeners must take that record.
            binder.Bind<GameStateUpdatedSignal>().ToSingleton();
            binder.Bind<DiscardFromDeckSignal>().ToSingleton();

            // StartCardDragSignal has no payload, while the discard and return signals pass one
            // int. A listener's signature has to match the payload of the signal it listens to.
            binder.Bind<StartCardDragSignal>().ToSingleton();
            binder.Bind<DiscardFromPlaySignal>().ToSingleton();
            binder.Bind<ReturnCardToCurrentLocationSignal>().ToSingleton();

            // The three "became" signals each pass one int, and DeactivateHighlightSignal passes
            // nothing. Binding them as singletons lets whoever dispatches them and whoever listens
            // share the same instances.
            binder.Bind<EntityBecameValidAllyTargetSignal>().ToSingleton();
            binder.Bind<EntityBecameValidEnemyTargetSignal>().ToSingleton();
            binder.Bind<EntityBecameEffectSourceSignal>().ToSingleton();
            binder.Bind<DeactivateHighlightSignal>().ToSingleton();

            // Both playability signals pass one int. DeactivatePlayableHighlightSignal is separate
            // from DeactivateHighlightSignal, so dispatching one does not call the other's
            // listeners.
            binder.Bind<EntityBecamePlayableSignal>().ToSingleton();
            binder.Bind<EntityBecameUnplayableSignal>().ToSingleton();
            binder.Bind<DeactivatePlayableHighlightSignal>().ToSingleton();

            binder.Bind<ActivateTargetToolTipHintSignal>().ToSingleton();
            binder.Bind<DeactivateTargetToolTipHintSignal>().ToSingleton();

            binder.Bind<BoardLoadedSignal>().ToSingleton();

            // Every phase signal in this group has no payload, except GameInputStateChangedSignal,
            // which passes a GameInputState.
            binder.Bind<ZombieMainPhaseStartSignal>().ToSingleton();
            binder.Bind<ZombieSurprisePhaseStartSignal>().ToSingleton();
            binder.Bind<ZombieSurprisePhaseWantsInputSignal>().ToSingleton();
            binder.Bind<PlantMainPhaseStartSignal>().ToSingleton();
            binder.Bind<PhaseResumeSignal>().ToSingleton();
            binder.Bind<CombatPhaseStartSignal>().ToSingleton();
            binder.Bind<PlaySuperblockPhaseStartSignal>().ToSingleton();
            binder.Bind<PlaySuperblockPhaseEndSignal>().ToSingleton();
            binder.Bind<ChooseTargetPhaseStartSignal>().ToSingleton();
            binder.Bind<ChooseTargetPhaseEndSignal>().ToSingleton();
            binder.Bind<GameInputStateChangedSignal>().ToSingleton();

            // Tap and drag signals pass an EntityGestureData, and the two mulligan signals pass
            // one int each.
            binder.Bind<EntityTappedSignal>().ToSingleton();
            binder.Bind<EntityDraggedSignal>().ToSingleton();
            binder.Bind<MulliganCardSignal>().ToSingleton();
            binder.Bind<EndMulliganSignal>().ToSingleton();

            binder.Bind<DrawHandStartSignal>().ToSingleton();
            binder.Bind<DrawHandEndSignal>().ToSingleton();
            binder.Bind<MulliganPhaseStartSignal>().ToSingleton();

            binder.Bind<UpdatePlayerBehaviorSignal>().ToSingleton();

            // GameIntensifySignal passes an int, while GameUnintensifySignal passes nothing, so
            // the two need different listener signatures.
            binder.Bind<GameIntensifySignal>().ToSingleton();
            binder.Bind<GameUnintensifySignal>().ToSingleton();

            binder.Bind<MassiveDamageSignal>().ToSingleton();

            // The move signal has no payload, while the play and keep signals pass an
            // EntityGestureData.
            binder.Bind<MoveSuperblockCardIntoHandSignal>().ToSingleton();
            binder.Bind<PlaySuperblockCardSignal>().ToSingleton();
            binder.Bind<KeepSuperblockCardSignal>().ToSingleton();
            binder.Bind<ZombieEnteredYardSignal>().ToSingleton();
            binder.Bind<TriedToEndTurnSignal>().ToSingleton();

            // EnableSurprisePhaseSignal passes a bool, and both lane signals below pass one int.
            binder.Bind<EnableSurprisePhaseSignal>().ToSingleton();

            binder.Bind<LaneBecamePlayableAllyLocationSignal>().ToSingleton();
            binder.Bind<LaneBecamePlayableOpponentLocationSignal>().ToSingleton();

            binder.Bind<StartUiIntroSignal>().ToSingleton();

            binder.Bind<ShowLaneCombatOverlaySignal>().ToSingleton();

            binder.Bind<FailedToPlayCardSignal>().ToSingleton();

            binder.Bind<ForceHideSignal>().ToSingleton();
            binder.Bind<HideWithHeroSignal>().ToSingleton();

            binder.Bind<RemoveSuperblockCardFromHandSignal>().ToSingleton();
            binder.Bind<RecordBlockForMetricsSignal>().ToSingleton();

            binder.Bind<RecordCardPlayedForMetricsSignal>().ToSingleton();

            binder.Bind<EntityDraggedToPlaySuccessSignal>().ToSingleton();

            binder.Bind<ShowCardsInOpponentHandSignal>().ToSingleton();

            binder.Bind<RecordTurnCountForMetricsSignal>().ToSingleton();

            binder.Bind<RecordDecksForMetricsSignal>().ToSingleton();
            binder.Bind<RecordPveEloUpdateSignal>().ToSingleton();
            binder.Bind<GameEndedSignal>().ToSingleton();
            binder.Bind<ShowOpponentFinalBlowExplosionSignal>().ToSingleton();
            binder.Bind<ShowLocalFinalBlowExplosionSignal>().ToSingleton();
            binder.Bind<DuplicatePlayReceivedSignal>().ToSingleton();
        }
    }

    /// <summary>
    /// StartGameSignal, GameContextStartedSignal and ShowGameSignal carry no payload and are not
    /// bound by AddBindings.
    /// </summary>
    public class StartGameSignal : Signal
    {

    }

    public class GameContextStartedSignal : Signal
    {

    }

    public class ShowGameSignal : Signal
    {

    }

    public class GameStateUpdatedSignal : Signal
    {

    }

    public class EndTurnSignal : Signal
    {

    }

    public class DismissCardInspectionSignal : Signal
    {

    }

    /// <summary>
    /// GameViewMediator injects this signal and GameReadySignal, and dispatches GameReadySignal
    /// from its handler for this one. Neither signal is bound by AddBindings.
    /// </summary>
    public class GameSetupCompleteSignal : Signal
    {
        
    }

    public class GameReadySignal : Signal
    {

    }

    /// <summary>
    /// The won, lost, player-conceded and opponent-conceded signals each pass a MatchResult, and
    /// none of them is bound by AddBindings.
    /// </summary>
    public class GameWonSignal : Signal<MatchResult>
    {

    }

    public class GameLostSignal : Signal<MatchResult>
    {

    }

    public class PlayerConceededSignal : Signal<MatchResult>
    {

    }

    public class OpponentConcededSignal : Signal<MatchResult>
    {

    }

    public class EndGameDueToInactivitySignal : Signal
    {

    }

    /// <summary>
    /// Passes a GameErrorCode and is not bound by AddBindings.
    /// </summary>
    public class GameFailedSignal : Signal<GameErrorCode>
    {

    }

    public class DiscardFromDeckSignal : Signal<DiscardFromDeckRecord>
    {

    }

    /// <summary>
    /// Passes an int and then a Vector3, in that order. CardDraggedSignal and
    /// CardInHandReleasedSignal pass only a Vector3.
    /// </summary>
    public class CardInHandPressedSignal : Signal<int, Vector3>
    {

    }

    public class StartCardDragSignal : Signal
    {

    }

    public class DiscardFromPlaySignal : Signal<int>
    {

    }

    public class CardDraggedSignal : Signal<Vector3>
    {

    }

    public class CardInHandReleasedSignal : Signal<Vector3>
    {
    }

    public class ReturnCardToCurrentLocationSignal : Signal<int>
    {

    }

    public class EntityBecameValidAllyTargetSignal : Signal<int>
    {

    }

    public class EntityBecameValidEnemyTargetSignal : Signal<int>
    {

    }

    public class EntityBecameEffectSourceSignal : Signal<int>
    {

    }

    public class DeactivateHighlightSignal : Signal
    {

    }

    public class EntityBecamePlayableSignal : Signal<int>
    {

    }

    public class EntityBecameUnplayableSignal : Signal<int>
    {

    }

    public class DeactivatePlayableHighlightSignal : Signal
    {

    }

    public class ActivateTargetToolTipHintSignal : Signal<int>
    {

    }

    public class DeactivateTargetToolTipHintSignal : Signal
    {

    }

    public class BoardTappedSignal : Signal<Vector3>
    {

    }

    public class EntityTappedSignal : Signal<EntityGestureData>
    {

    }

    public class EntityDraggedSignal : Signal<EntityGestureData>
    {

    }

    public class MulliganCardSignal : Signal<int>
    {

    }

    public class EndMulliganSignal : Signal<int>
    {

    }

    public class BoardLoadedSignal : Signal
    {

    }

    public class DrawHandStartSignal : Signal
    {

    }

    public class DrawHandEndSignal : Signal
    {

    }

    public class MulliganPhaseStartSignal : Signal
    {

    }

    /// <summary>
    /// Carries a GameInputState, the same payload type as CardInHandSelectionChangedSignal. They
    /// are still distinct types, so dispatching one never calls the other's listeners.
    /// </summary>
    public class GameInputStateChangedSignal : Signal<GameInputState>
    {

    }

    public class ZombieMainPhaseStartSignal : Signal
    {

    }

    public class ZombieSurprisePhaseStartSignal : Signal
    {

    }

    public class ZombieSurprisePhaseWantsInputSignal : Signal
    {

    }

    public class CombatPhaseStartSignal : Signal
    {

    }

    public class PlantMainPhaseStartSignal : Signal
    {

    }

    public class PhaseResumeSignal : Signal
    {
    }

    public class ChooseTargetPhaseStartSignal : Signal
    {

    }

    public class ChooseTargetPhaseEndSignal : Signal
    {

    }

    public class PlaySuperblockPhaseStartSignal : Signal
    {

    }

    public class PlaySuperblockPhaseEndSignal : Signal
    {

    }

    public class TriedToEndTurnSignal : Signal
    {
    }

    public class CardInHandSelectionChangedSignal : Signal<GameInputState>
    {

    }

    /// <summary>
    /// Lane combat start and end each pass one int and are not bound by AddBindings.
    /// </summary>
    public class LaneCombatStartSignal : Signal<int>
    {

    }

    public class LaneCombatEndSignal : Signal<int>
    {

    }

    /// <summary>
    /// The payload is a GenericSoundData, which holds one sound event string.
    /// </summary>
    public class GenericSoundSignal : Signal<GenericSoundData>
    {

    }

    public class UpdatePlayerBehaviorSignal : Signal
    {
        
    }

    public class GameIntensifySignal : Signal<int>
    {

    }

    public class GameUnintensifySignal : Signal
    {

    }

    /// <summary>
    /// Passes a HeroDamageDatabag, whereas MassiveDamageSignal passes only an int.
    /// </summary>
    public class HeroDamageSignal : Signal<HeroDamageDatabag>
    {

    }

    public class MassiveDamageSignal : Signal<int>
    {

    }

    public class MoveSuperblockCardIntoHandSignal : Signal
    {
    }

    public class RemoveSuperblockCardFromHandSignal : Signal
    {
    }

    public class PlaySuperblockCardSignal : Signal<EntityGestureData>
    {
    }

    public class KeepSuperblockCardSignal : Signal<EntityGestureData>
    {
    }

    public class ZombieEnteredYardSignal : Signal
    {
    }

    public class ClearPlayerProgressSignal : Signal
    {

    }

    /// <summary>
    /// Passes a ProgressionNode, while ClearPlayerProgressSignal above takes no payload.
    /// </summary>
    public class ClearProgressionNodeProgressSignal : Signal<ProgressionNode>
    {

    }

    public class EnableSurprisePhaseSignal : Signal<bool>
    {
    }

    public class LaneBecamePlayableAllyLocationSignal : Signal<int>
    {
    }

    public class LaneBecamePlayableOpponentLocationSignal : Signal<int>
    {
    }

    public class StartUiIntroSignal : Signal
    {

    }

    public class ShowLaneCombatOverlaySignal : Signal
    {

    }

    public class PlayCardErrorSoundSignal : Signal<int>
    {

    }

    public class EntityDraggedToPlaySuccessSignal : Signal<EntityGestureData>
    {
        
    }

    /// <summary>
    /// Passes a bool, as EnableSurprisePhaseSignal does.
    /// </summary>
    public class ShowCardsInOpponentHandSignal : Signal<bool>
    {

    }

    public class HideInitScreenSignal : Signal
    {
        
    }

    /// <summary>
    /// ConcedForPlayerSignal and ConcedeForOpponentSignal take no payload, unlike
    /// PlayerConceededSignal and OpponentConcededSignal, which pass a MatchResult.
    /// </summary>
    public class ConcedForPlayerSignal : Signal
    {        
    }

    public class ConcedeForOpponentSignal : Signal 
    {         
    }

    public class DuplicatePlayReceivedSignal : Signal
    {

    }
}
