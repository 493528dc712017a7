using BravoNor.Engine.Records;
using BravoNor.Core.Utilities;
using BravoNor.Engine;

namespace BravoNor.Game {
    /// <summary>
    /// Given <see cref="EffectRecord"/>, determine whether additional <see cref="DelayEffectAnimation"/>s should be added
    /// to <see cref="EffectAnimationQueue"/> to ensure proper pacing. Based on the faction affiliation and the record type,
    /// the additional delay may be added to the AI's side, no delay may be added, or delay may be added to both sides.
    /// </summary>
    public class RecordDelayProcessor {

        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        private GamePaceConfig GamePaceConfig {
            get {
                return GameConfig.GamePaceConfig;
            }
        }

        /// <summary>
        /// Adds a delay only for record types present in the map. The map value is called each time
        /// to produce the delay.
        /// </summary>
        public void AddGenericDelay(Engine.Record record) {
            if (GamePaceConfig.RecordDelayMap.ContainsKey(record.GetType())) {
                var delayDoer = GamePaceConfig.RecordDelayMap[record.GetType()];
                AddAnimationDelay(delayDoer());
            }
        }

        public void AddPlayCardDelay(PlayCardToLanesRecord record) {
            var faction = CardTypeUtils.GetFactionType(record.CardId);
            // Delays only plays by a card whose faction is not the local player's, meaning the
            // opponent's plays.
            if (!LocalPlayerBelongsToFaction(faction)) {
                AddAnimationDelay(GamePaceConfig.AiPlayCardDelay);
            }
        }

        public void AddZombieMainPhaseDelay(ZombieMainPhaseStartRecord record) {
            // The thinking delay is added only when the zombie side is the opponent.
            if (!LocalPlayerBelongsToFaction(FactionType.Zombies)) {
                AddAnimationDelay(GamePaceConfig.AiThinkingDelay);
            }
        }

        public void AddZombieSurprisePhaseDelay(ZombieSurprisePhaseStartRecord record) {
            if (!LocalPlayerBelongsToFaction(FactionType.Zombies)) {
                AddAnimationDelay(GamePaceConfig.AiThinkingDelay);
            }
        }

        public void AddPlantMainPhaseDelay(PlantMainPhaseStartRecord record) {
            if (!LocalPlayerBelongsToFaction(FactionType.Plants)) {
                AddAnimationDelay(GamePaceConfig.AiThinkingDelay);
            }
        }

        private void AddAnimationDelay(float delay) {
            var delayAnimation = AnimationFactory.CreateEffectAnimation<DelayEffectAnimation>();
            delayAnimation.DelayTime = delay;
            AnimationQueue.AddAnimation(delayAnimation);
        }

        /// <summary>
        /// Compares the faction only; a local player of that faction gets no delay.
        /// </summary>
        private bool LocalPlayerBelongsToFaction(FactionType faction) {
            return GameModel.GetLocalPlayerFaction() == faction;
        }
    }
}
