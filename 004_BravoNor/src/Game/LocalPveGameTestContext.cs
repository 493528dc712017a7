/*
 * Test variant of the local PvE context. It maps the common PvE bindings, then a file-system text
 * loader, the test game config provider and the sound manager, and finally the test game
 * initialization bindings.
 */
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Game
{
	public class LocalPveGameTestContext : GameContext
	{
		public LocalPveGameTestContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup) {}

		protected override void mapBindings()
		{
			base.mapBindings();

			PvEGameContextMapper mapper = new PvEGameContextMapper(this);
			mapper.MapCommonBindings();

			MapAppBindings();

			mapper.MapTestGameInitializationBindings();
		}

		private void MapAppBindings()
		{
			// CrossContext makes the loader and sound bindings visible to other contexts. The test
			// config singleton stays local to this one.
			injectionBinder.Bind<TextFileLoader>().To<FileSystemTextFileLoader>().CrossContext();
			injectionBinder.Bind<TestGameConfigDataProvider>().ToSingleton();
			injectionBinder.Bind<SoundManagerInterface>().To(SoundManager.GetInstance()).CrossContext();
		}
	}
}
