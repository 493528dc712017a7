/*
 * Builds a tooltip that lists ability names for a card entity by checking which of four component
 * types the entity has.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class CardAbilityToToolTipMapper
    {
        readonly Dictionary<Type, string> Descriptions;

        public CardAbilityToToolTipMapper()
        {
            // Maps component type to display name; the tooltip only ever names these four types.
            Descriptions = new Dictionary<Type, string>()
            {
                { typeof(Burst), "Burst" },
                { typeof(Health), "Fighter" },
                { typeof(Aquatic), "Aquatic" },
                { typeof(FaceDown), "Tomb Stone" },
            };
        }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        /// <summary>
        /// Returns the names of matching components joined by ", "; an unknown id or an entity with
        /// none of the types yields an empty string.
        /// </summary>
        public string GetToolTip( int entityId )
        {
            var entity = EntityModel.GetEntityById( entityId );
            string text = string.Empty;

            if( entity != null ) {
                foreach( var ability in Descriptions ) {
                    if( entity.HasComponent( ability.Key ) ) {
                        // The separator goes before each name except the first, so an entity with
                        // only Burst gets just "Burst" with no comma.
                        if( text != string.Empty ) {
                            text += ", ";
                        }

                        text += ability.Value;
                    }
                }
            }

            return text;
        }
    }
}
