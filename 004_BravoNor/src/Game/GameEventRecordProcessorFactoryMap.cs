/*
 * Maps each game-event config type to the factory that builds its record processor, in two tables:
 * one consulted before animation and one after. MapFactories must run after injection has filled
 * the factory properties, since it stores those property values; lookups made before it find
 * nothing and return null. Lookup uses the exact runtime type of the config, so a subclass of a
 * mapped config type does not match its base type's entry.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public class GameEventRecordProcessorFactoryMap
    {
        /// <summary>
        /// A named dictionary from config type to factory, used for both tables.
        /// </summary>
        private class FactoryMap : Dictionary<System.Type, GameEventRecordProcessorFactory> {}

        /// <summary>
        /// Pre-animation table; only the draw-card callout config is mapped here.
        /// </summary>
        private readonly FactoryMap PreAnimationFactoryMap = new FactoryMap();
        /// <summary>
        /// Post-animation table holding the message, tutorial, cutscene, scrim, telemetry, pointer,
        /// suggested-action and quest configs.
        /// </summary>
        private readonly FactoryMap PostAnimationFactoryMap = new FactoryMap();

        /// <summary>
        /// These injected factories are read once by MapFactories; setting a property afterwards
        /// does not change what the tables return.
        /// </summary>
        [Inject]
        public FTUEMessageRecordProcessorFactory FTUEMessageRecordProcessorFactory { private get; set; }

        [Inject]
        public DragCardToLaneTutorialRecordProcessorFactory DragCardToLaneTutorialRecordProcessorFactory { private get; set; }
        
        [Inject]
        public CutsceneEventRecordProcessorFactory CutsceneEventRecordProcessorFactory { private get; set; }
        
        [Inject]
        public CombatTutorialRecordProcessorFactory CombatTutorialRecordProcessorFactory { private get; set; }
        
        [Inject]
        public EnableSurprisePhaseRecordProcessorFactory EnableSurprisePhaseRecordProcessorFactory { private get; set; }
        
        [Inject]
        public HeroIntroductionRecordProcessorFactory HeroIntroductionRecordProcessorFactory { private get; set; }
        
        [Inject]
        public ScrimEventRecordProcessorFactory ScrimEventRecordProcessorFactory { private get; set; }
        
        [Inject]
        public TelemetryEventRecordProcessorFactory TelemetryEventRecordProcessorFactory { private get; set; }

        [Inject]
        public PointerEventRecordProcessorFactory PointerEventRecordProcessorFactory { private get; set; }

        [Inject]
        public SuggestedActionRecordProcessorFactory SuggestedActionRecordProcessorFactory { private get; set; }

        [Inject]
        public DoHeroDamageAsFactionQuestEventRecordProcessorFactory DoHeroDamageAsFactionQuestEventRecordProcessorFactory { private get; set; }

        [Inject]
        public DestroyCardsQuestEventRecordProcessorFactory DestroyCardsQuestEventRecordProcessorFactory { private get; set; }

        [Inject]
        public WinCriteriaQuestEventRecordProcessorFactory WinCriteriaQuestEventRecordProcessorFactory { private get; set; }

        [Inject]
        public DrawCardCalloutRecordProcessorFactory DrawCardCalloutRecordProcessorFactory { private get; set; }

        [Inject]
        public PlayCardsQuestEventRecordProcessorFactory PlayCardsQuestEventRecordProcessorFactory { private get; set; }

        /// <summary>
        /// Fills both tables; calling it again overwrites entries with the same values rather than
        /// failing on duplicates, because the helpers assign through the indexer instead of calling
        /// Add.
        /// </summary>
        public void MapFactories()
        {
            MapAllPreAnimationFactories();
            MapAllPostAnimationFactories();
        }

        private void MapAllPreAnimationFactories()
        {
            MapPreAnimationFactory<DrawCardCalloutConfig>(DrawCardCalloutRecordProcessorFactory);
        }
        
        private void MapAllPostAnimationFactories()
        {
            MapPostAnimationFactory<MessageEventConfig>(FTUEMessageRecordProcessorFactory);
            MapPostAnimationFactory<DragCardToLaneTutorialEventConfig>(DragCardToLaneTutorialRecordProcessorFactory);
            MapPostAnimationFactory<CutsceneEventConfig>(CutsceneEventRecordProcessorFactory);
            MapPostAnimationFactory<CombatTutorialConfig>(CombatTutorialRecordProcessorFactory);
            MapPostAnimationFactory<EnableSurprisePhaseConfig>(EnableSurprisePhaseRecordProcessorFactory);
            MapPostAnimationFactory<HeroIntroductionConfig>(HeroIntroductionRecordProcessorFactory);
            MapPostAnimationFactory<ScrimConfig>(ScrimEventRecordProcessorFactory);
            MapPostAnimationFactory<TelemetryConfig>(TelemetryEventRecordProcessorFactory);
            MapPostAnimationFactory<PointerEventConfig>(PointerEventRecordProcessorFactory);
            MapPostAnimationFactory<SuggestedActionTelemetryConfig>(SuggestedActionRecordProcessorFactory);
            MapPostAnimationFactory<DoHeroDamageAsFactionQuestEventConfig>(DoHeroDamageAsFactionQuestEventRecordProcessorFactory);
            MapPostAnimationFactory<DestroyCardsQuestEventConfig>(DestroyCardsQuestEventRecordProcessorFactory);
            MapPostAnimationFactory<PlayCardsQuestEventConfig>(PlayCardsQuestEventRecordProcessorFactory);
            MapPostAnimationFactory<WinCriteriaQuestEventConfig>(WinCriteriaQuestEventRecordProcessorFactory);
        }

        /// <summary>
        /// Indexer assignment means a later mapping of the same config type replaces the earlier
        /// one; the constraint limits keys to GameEventConfig types.
        /// </summary>
        private void MapPreAnimationFactory<T>(GameEventRecordProcessorFactory factory) where T : GameEventConfig
        {
            PreAnimationFactoryMap[typeof(T)] = factory;
        }

        private void MapPostAnimationFactory<T>(GameEventRecordProcessorFactory factory) where T : GameEventConfig
        {
            PostAnimationFactoryMap[typeof(T)] = factory;
        }

        /// <summary>
        /// Returns null when the config's type has no post-animation entry; for example a
        /// DrawCardCalloutConfig gets null here but a factory from GetPreAnimationFactory.
        /// </summary>
        public virtual GameEventRecordProcessorFactory GetPostAnimationFactory(GameEventConfig config)
        {
            return GetFactory(config, PostAnimationFactoryMap);
        }

        public virtual GameEventRecordProcessorFactory GetPreAnimationFactory(GameEventConfig config)
        {
            return GetFactory(config, PreAnimationFactoryMap);
        }

        /// <summary>
        /// The config must be non-null, since its runtime type is the key; a missing key gives null
        /// instead of an exception.
        /// </summary>
        private GameEventRecordProcessorFactory GetFactory(GameEventConfig config, FactoryMap factoryMap)
        {
            if (factoryMap.ContainsKey(config.GetType()))
            {
                return factoryMap[config.GetType()];
            }

            return null;
        }
    }
}
