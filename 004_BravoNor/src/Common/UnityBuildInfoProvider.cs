/*
 * Reports the build version from CurrentBundleVersion and an environment fixed at Live, so
 * IsLiveEnvironment always returns true. Init logs both values after injection.
 */
using BravoNor;
using BravoNor.Multiplayer.Config;
using BravoNor.Engine;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
	public class UnityBuildInfoProvider : BuildInfoProvider
	{
		public UnityBuildInfoProvider() { }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		/// <summary>
		/// Runs after injection, so ChannelLogger is already set when it logs.
		/// </summary>
		[PostConstruct]
		public void Init()
		{
			ChannelLogger.LogDebug("NET", string.Format("Build: {0} Environment: {1}", GetBuildVersion(), GetBuildEnvironment()));
		}

		public string GetBuildVersion()
		{
			return CurrentBundleVersion.Version;
		}

		public bool IsLiveEnvironment()
		{
			return GetBuildEnvironment() == BuildEnvironment.Live;
		}

		public BuildEnvironment GetBuildEnvironment()
		{
			return BuildEnvironment.Live;
		}
	}
}
