/*
 * Watches records for a configured draw-card trigger and turns a match into a narrated draw. The
 * factory builds one processor per event config and attaches a trigger made from that config. On a
 * match, the record is marked processed and history is paused while the drawn card loads. The load
 * callback queues a callout animation built by the target hand, carrying the config's text key,
 * dismiss settings and narrator, and then resumes history.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;
using strange.extensions.injector.api;
using RecordType = BravoNor.Engine.Records.RecordType;

namespace BravoNor.Game
{
    public class DrawCardCalloutRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Factory { private get; set; }

        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }

        public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var calloutProcessor = Factory.GetInstance<DrawCardCalloutRecordProcessor>();
            // The cast throws if the config passed in is not a DrawCardCalloutConfig.
            calloutProcessor.Config = (DrawCardCalloutConfig) config;
            calloutProcessor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
            return calloutProcessor;
        }
    }

    /// <summary>
    /// Carries the card and hand ids through the load task, whose callback gets them back as a
    /// plain object.
    /// </summary>
    public class DrawCardData
    {
        public int CardId;
        public int HandId;
    }

    public class DrawCardCalloutRecordProcessor : DataBagRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        [Inject]
        public EntityViewMapper ViewMap { private get; set; }
        
        public DrawCardCalloutConfig Config;
        public GameEventTrigger Trigger;

        public void ProcessRecord(DataBagRecord record)
        {
            if (Trigger.ShouldTrigger(record))
            {
                Trigger.HandleWasTriggered();
                // Mark the record as processed before we start loading the card.
                HistoryProcessorModel.MarkRecordAsProcessed(record);              
                LoadCard(record);
            }
        }

        private void LoadCard(DataBagRecord record)
        {
            var cardId = record.GetEntityId(RecordKey.CardId);
            var handId = record.GetEntityId(RecordKey.HandId);
            var data = new DrawCardData {CardId = cardId, HandId = handId};
            var task = LoadCardsTaskFactory.CreateLoadCardTask(data.CardId, HandleCardLoaded, data);
            // Pausing before task.Start keeps the pause ahead of the Resume in HandleCardLoaded,
            // even if loading finishes within the same call.
            HistoryProcessorModel.Pause();
            task.Start();
        }

        private void HandleCardLoaded(object data)
        {
            var castData = (DrawCardData) data;
            AddAnimation(castData);
            HistoryProcessorModel.Resume();
        }

        private void AddAnimation(DrawCardData drawCardData)
        {
            var card = ViewMap.GetViewObject<CardView>(drawCardData.CardId);
            var hand = ViewMap.GetViewObject<HandView>(drawCardData.HandId);
            // The hand builds the animation. The config values are copied onto it before it is
            // queued, because its OnStarted reads them.
            var lockupAnimation = hand.CreateDrawCardCalloutAnimation(card, AnimationFactory);
            lockupAnimation.TextKey = Config.TextKey;
            lockupAnimation.DismissConfig = Config.GetDismissConfig();
            lockupAnimation.Narrator = Config.Narrator;
            AnimationQueue.AddAnimation(lockupAnimation);
        }


        /// <summary>
        /// Record types are filtered by the trigger alone.
        /// </summary>
        public bool ProcessesType(RecordType type)
        {
            return Trigger.IsInterestedInThis(type);
        }
    }
}
