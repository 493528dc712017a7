/*
 * Releases a hero's avatar prefab and block prefab through ResourceLoader, skipping each one that
 * is absent.
 */
using UnityEngine;

namespace BravoNor.Game
{
	public class HeroAssetUnloader
	{
		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		public void UnloadHero(HeroView hero)
		{
			UnloadHeroAvatar(hero.GetAvatar());
			UnloadHeroBlockPrefab(hero);
		}

		private void UnloadHeroBlockPrefab(HeroView hero)
		{
			var block = hero.GetBlockObject();
			// Only the presence of the block object is checked; the prefab path is then read from
			// the hero.
			if (block != null)
				ResourceLoader.UnloadAsset(hero.GetBlockPrefabPath());
		}

		public void UnloadHeroAvatar(HeroAvatarView avatar)
		{
			if(avatar != null)
				ResourceLoader.UnloadAsset(avatar.PrefabPath);
		}
	}
}
