/*
 * Loads deck themes from a fixed resource list of names. Each name is joined to the given folder,
 * so "Themes" and "A" load "Themes/A".
 */
using System.Collections.Generic;
using BravoNor.Core;

namespace BravoNor.Game
{
	public class UnityDeckThemeLoader : DeckThemeLoaderInterface
	{
		private const string RANDOM_AUTO_BUILDER_THEMES_PATH = "DeckThemes/Lists/List_RandomAutoBuild";

		[Inject]
		public ResourceLoader Loader { private get; set; }

		public IEnumerable<DeckThemeInterface> LoadAll(string resourcePath)
		{
			var results = new List<DeckThemeInterface>();

			// The list path is fixed, and only the folder for each theme comes from the caller.
			var resourceListAsset = Loader.LoadResource<ResourceListAsset>(RANDOM_AUTO_BUILDER_THEMES_PATH);
			var resourceNames = resourceListAsset.ResourceNames;
			for (int i = 0; i < resourceNames.Count; i++)
			{
				var themePath = resourcePath + "/" + resourceNames[i];
				var theme = Loader.LoadResource<DeckTheme>(themePath);
				results.Add(theme);
			}

			return results;
		}
	}
}
