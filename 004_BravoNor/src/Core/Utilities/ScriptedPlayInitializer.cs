using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Puts scripted plays into the match: for a turn, an entity holding the ordered list of the
    /// plays scripted on it (made on first use), and one entity per play with the card and its lane.
    /// </summary>
    public class ScriptedPlayInitializer
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        /// <summary>
        /// Scripts the card for the turn after currentTurn, after the plays already scripted there.
        /// </summary>
        public void AddScriptedPlayCardForNextTurn(int cardGuid, int laneIndex, int currentTurn, bool playDuringSurprise)
        {
            OrderedScriptedPlays plays = GetOrCreatePlaysForTurn(currentTurn + 1, playDuringSurprise);

            Entity playEntity = EntityModel.CreateEntity();
            ScriptedPlay play = playEntity.AddComponent<ScriptedPlay>();
            play.CardGuid = cardGuid;
            play.LaneIndex = laneIndex;
            play.Executed = false;

            plays.ScriptedPlayEntities.Add(playEntity.Id);
        }

        private OrderedScriptedPlays GetOrCreatePlaysForTurn(int turnNumber, bool playDuringSurprise)
        {
            foreach (Entity entity in EntityModel.GetAllEntities())
            {
                OrderedScriptedPlays existing = entity.GetComponent<OrderedScriptedPlays>();
                if (existing != null && existing.TurnNumber == turnNumber)
                {
                    return existing;
                }
            }

            OrderedScriptedPlays plays = EntityModel.CreateEntity().AddComponent<OrderedScriptedPlays>();
            plays.TurnNumber = turnNumber;
            plays.PlayDuringSurprise = playDuringSurprise;
            return plays;
        }
    }
}
