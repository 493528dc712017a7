using Lanronix.Copernicus.Unity;
using BravoNor.Application;

namespace BravoNor.Common
{
	public class HeroesUnityFilePersistor : UnityFilePersistor
	{
        public HeroesUnityFilePersistor(string prefix) : base(prefix)
		{
		}

		[Inject] public FilePaths FilePaths { private get; set; }

		/// <summary>
		/// Stores files under FilePaths.PersistentDataPath. That property is injected, so the base
		/// path is only available after injection.
		/// </summary>
		protected override string GetBasePath() { return FilePaths.PersistentDataPath; }
	}
}
