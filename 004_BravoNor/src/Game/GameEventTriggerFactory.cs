/*
 * Builds a GameEventTrigger for a config by switching on its Type, getting each instance from the
 * injection binder so its injected properties are filled, then copying the config fields that
 * trigger uses.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public class GameEventTriggerFactory
    {
        [Inject]
        public strange.extensions.injector.api.IInjectionBinder Binder { private get; set; }

        public GameEventTriggerFactory()
        {
        }

        public virtual GameEventTrigger CreateTrigger(GameEventTriggerConfig config)
        {
            // Types with no case here fall through to a CardPlayedTrigger built from
            // config.CardId.
            switch (config.Type)
            {
                case GameEventTriggerType.FirstBlock:
                    // Triggers with no config fields are returned straight from the binder.
                    return Binder.GetInstance<FirstBlockTrigger>();

                case GameEventTriggerType.BeforeCombatWithBlock:
                    return Binder.GetInstance<BeforeCombatWithBlockTrigger>();

                case GameEventTriggerType.OnTurn:
                    // OnTurn copies both RecordType and TurnNumber, while AllInstancesOfRecord
                    // below copies only RecordType.
                    return CreateGameEventForTurnTrigger(config);

                case GameEventTriggerType.PlayedAllCardsTrigger:
                    return Binder.GetInstance<PlayedAllCardsTrigger>();

                case GameEventTriggerType.AllInstancesOfRecord:
                    return CreateGameEventForRecordTrigger(config);

                case GameEventTriggerType.OnCardDraw:
                    return CreateDrawCardTrigger(config);

                case GameEventTriggerType.AllInstancesOfPlayCard:
                    return Binder.GetInstance<AllInstancesOfPlayCardTrigger>();
            }

            return CreateGameEventForCardTrigger(config);
        }

        private GameEventTrigger CreateGameEventForCardTrigger(GameEventTriggerConfig config)
        {
            CardPlayedTrigger trigger = Binder.GetInstance<CardPlayedTrigger>();
            trigger.CardId = config.CardId;
            return trigger;
        }

        private GameEventTrigger CreateGameEventForTurnTrigger(GameEventTriggerConfig config)
        {
            TurnEventTrigger trigger = Binder.GetInstance<TurnEventTrigger>();
            trigger.RecordType = config.RecordType;
            trigger.TurnNumber = config.TurnNumber;
            return trigger;
        }

        private GameEventTrigger CreateGameEventForRecordTrigger(GameEventTriggerConfig config)
        {
            AllInstancesOfRecordTrigger trigger = Binder.GetInstance<AllInstancesOfRecordTrigger>();
            trigger.RecordType = config.RecordType;
            return trigger;
        }

        /// <summary>
        /// The config's CardId becomes the draw trigger's CardGuid, which is compared with the
        /// drawn card's asset id.
        /// </summary>
        private GameEventTrigger CreateDrawCardTrigger(GameEventTriggerConfig config)
        {
            DrawSpecificCardTrigger trigger = Binder.GetInstance<DrawSpecificCardTrigger>();
            trigger.TurnNumber = config.TurnNumber;
            trigger.CardGuid = config.CardId;
            return trigger;
        }
    }
}
