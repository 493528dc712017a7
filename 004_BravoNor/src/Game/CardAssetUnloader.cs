/*
 * Releases the resources a card view holds before it is destroyed. Each EffectVisualFactory found
 * anywhere under the card's GameObject is uncached from the injected ResourceCache. Then the
 * avatar's prefab path is handed to the injected ResourceLoader for unloading.
 */
using BravoNor.Common;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Game {
	
	public class CardAssetUnloader {
		
		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject]
		public ResourceCache ResourceCache { private get; set; }

		public void UnloadAssets(CardView card)
		{
			UnloadEffectVisuals(card);
			UnloadCard(card);
		}

		private void UnloadCard(CardView card)
		{
			// Requires the card to have an avatar, because its result is used without a check.
			CardAvatarView avatar = card.GetAvatar();
			ResourceLoader.UnloadAsset(avatar.GetPrefabPath());
		}

		private void UnloadEffectVisuals(CardView card)
		{
			GameObject gameObject = card.GetGameObject();
			EffectVisualFactory[] effects = gameObject.GetComponentsInChildren<EffectVisualFactory>();
			for (int i = 0; i < effects.Length; i++)
			{
				effects[i].Uncache(ResourceCache);
			}
		}
	}
}
