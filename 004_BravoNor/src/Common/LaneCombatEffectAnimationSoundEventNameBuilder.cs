/*
 * Builds a sound event name for a lane combat effect animation from its card's prefab and its
 * owner's faction. The name is recomputed on every EventName read, using the animation, lookups
 * and two strings stored by the constructor.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Game;

namespace BravoNor.Common
{
public class LaneCombatEffectAnimationSoundEventNameBuilder : SoundEventNameBuilder {
	private readonly EffectAnimation EffectAnimation;
	private readonly CardGuidFinder CardGuidFinder;
	private readonly EntityModel EntityModel;
	private readonly CardDataProvider CardDataProvider;
	private readonly string PlayableType;
	private readonly string StateName;

	public string EventName{ get{
		// Only animations that expose a CardView get a name; any other animation yields null.
		if (EffectAnimation is CardViewProvider){
			var cardView = ((CardViewProvider) EffectAnimation).CardView;
			var entityId = cardView.GetCardEntityId();
			// The entity ID resolves to an asset ID, then to card data, whose PrefabName becomes
			// part of the event name.
			var cardPrefabName = CardDataProvider.GetCardData(CardGuidFinder.GetAssetId(entityId)).PrefabName;
			var entity = EntityModel.GetEntityById(entityId);
			var faction = entity.GetFaction().ToString();
			// Example: PlayableType Card, faction F, prefab P and state Attack give
			// Play_Card_F_P_Attack.
			var eventName = string.Format("Play_{0}_{1}_{2}_{3}", PlayableType, 
				faction, cardPrefabName, StateName);
			return eventName;
		}

		return null;
	}}

	public LaneCombatEffectAnimationSoundEventNameBuilder(EffectAnimation effectAnimation, 
		                                                  CardGuidFinder cardGuidFinder, 
		                                                  EntityModel entityModel, 
		                                                  CardDataProvider cardDataProvider, 
		                                                  string playableType, 
		                                                  string stateName){
		EffectAnimation = effectAnimation;
		CardGuidFinder = cardGuidFinder;
		EntityModel = entityModel;
		CardDataProvider = cardDataProvider;
		PlayableType = playableType;
		StateName = stateName;
	}
}
}
