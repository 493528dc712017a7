/*
 * Holds the settings a card screen opens with: controller type, hero id, faction, HUD visibility
 * and the card data provider.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using System;

namespace BravoNor.DeckEditor
{
    public class CardScreenConfig
    {
        public Type DeckEditorControllerType;
        public string HeroId;
        public BravoNor.Engine.FactionType Faction;
        public bool HideHudButtons;
        public CardScreenDataProvider DeckEditorDataProvider;
        
    }    
}
