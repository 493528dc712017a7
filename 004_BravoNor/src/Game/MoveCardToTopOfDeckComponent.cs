/*
 * Editor component, listed in the add-component menu as a game event, that turns its card, turn
 * number and player faction into a MoveCardToTopOfDeckConfig. The nodeId argument is ignored, and
 * no localized strings are written.
 */
namespace BravoNor.Game
{
    using Core.Data;
    
    using Engine;
    
    using UnityEngine;

    [AddComponentMenu("Game Event - Move To Top Of Deck")]
    public class MoveCardToTopOfDeckComponent : GameEventDataComponent
    {
        public CardEntry Card = new CardEntry();
        public int TurnNumber;
        public FactionType PlayerFaction;
        
        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            return new MoveCardToTopOfDeckConfig()
            {
                CardGuid = Card.CardGuid,
                PlayerFaction = PlayerFaction,
                TurnNumber = TurnNumber,
            };
        }

        public override void GenerateLocalizedStrings(Utilities.LocalizedStringWriter writer, string nodeId)
        {

        }
    }
}
