using strange.extensions.injector.api;
using BravoNor.ContentDelivery;
using BravoNor.Engine;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	// This object encapsulates the current version of the asset bundles.
	public class ManifestVersion
	{
		#region Injected Services
		[Inject]
		public FileSystem FileSystem { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }
		#endregion // Injected Services

		public ManifestVersion()
		{
		}

		public void Write( string text )
		{
			string versionTextToWrite = text;
			string versionFilePath = AssetBundleManifestVersionPathsProvider.GetManifestVersionPath();

			FileSystem.WriteAllTextToFile( versionFilePath, versionTextToWrite );
		}

		public bool HasFile()
		{
			string versionFilePath = AssetBundleManifestVersionPathsProvider.GetManifestVersionPath();
			return FileSystem.FileExists( versionFilePath );
		}

		// This is virtual because overriding it in tests provides a quick way to simulate reading of various content.
		public virtual int Parse( string text )
		{
			// A null text becomes empty, so both null and empty input reach int.Parse and throw a
			// FormatException rather than an ArgumentNullException.
			text = text ?? string.Empty;
			return int.Parse( text );
		}

		/// <summary>
		/// Throws if the version file is missing or unreadable; the parsed value is cached for
		/// GetValue.
		/// </summary>
		public virtual int Read()
		{
			string versionFilePath = AssetBundleManifestVersionPathsProvider.GetManifestVersionPath();
			string text = System.IO.File.ReadAllText( versionFilePath );
			ReadVersion = Parse( text );
			return ReadVersion.Value;
		}

		/// <summary>
		/// Returns 0 when Read has not yet succeeded, logging an error unless bundles are
		/// simulated.
		/// </summary>
		public virtual int GetValue()
		{
			// Allow the cheats to use a special path that will work when the cache is disabled.
			if( !AssetBundlePrefs.SimulateBundles
				&& !ReadVersion.HasValue )
			{
				Logger.LogError( "NET", "Reading AssetVersion too soon!" );
			}
			return ReadVersion.HasValue ? ReadVersion.Value : 0;
		}

		private int? ReadVersion;
	}
}
