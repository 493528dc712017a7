/*
 * Answers whether a card belongs to the local player by comparing the card entity's owner with the
 * local player entity, and whether a card view sits in the ally or the opponent hand view.
 */
using System.Linq;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;


namespace BravoNor.Game
{
	public class LocalCardChecker
	{
		#region Incoming Dependencies
		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

		[Inject]
		public NonEntityViewMapper NonEntityViewMapper { private get; set; }
		#endregion


		public virtual bool IsCardLocal(CardView card)
		{
			return IsCardLocal (card.GetCardEntityId ());
		}


		public virtual bool IsCardLocal(int cardId)
		{
			// Both lookups assume the ids exist and that the card entity has an Owner component.
			Entity localPlayer = EntityModel.GetEntityById (GameModel.LocalPlayerId);

			Entity cardEntity = EntityModel.GetEntityById (cardId);
			Owner owner = cardEntity.GetComponent<Owner> ();

			return owner.OwnerId == localPlayer.Id;
		}


		public bool IsInLocalHand(CardView card)
		{
			HandView localPlayerHand = NonEntityViewMapper.GetViewObject<HandView> (NonEntityViewId.AllyHand);
			// Compares view objects, so it checks what the hand view holds rather than entity
			// ownership.
			return localPlayerHand.GetCardsInHand ().Contains (card);
		}


		public bool IsInOpponentHand(CardView card)
		{
			HandView opponentHand = NonEntityViewMapper.GetViewObject<HandView> (NonEntityViewId.OpponentHand);
			return opponentHand.GetCardsInHand ().Contains (card);
		}
	}
}
