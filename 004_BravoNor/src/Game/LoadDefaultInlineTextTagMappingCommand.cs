/*
 * Loads an inline text tag map resource and registers each entry's text under its tag with the
 * injected mapper.
 */
using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	public class LoadDefaultInlineTextTagMappingCommand : TimedCommand
	{
		public const string MAPPING_PATH = "HeroesInlineTextTagMapping";

		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject]
		public InlineTextTagMapper InlineTextTagMapper { private get; set; }


		protected override void OnExecute()
		{
			InlineTextTagMap map = ResourceLoader.LoadResource<InlineTextTagMap> (MAPPING_PATH);
			// Entries are added in list order; how duplicate tags resolve depends on the mapper.
			foreach (InlineTextTagMapEntry entry in map.Mappings)
			{
				InlineTextTagMapper.AddTextForTag (entry.Tag, entry.Text);
			}
		}
	}
}
