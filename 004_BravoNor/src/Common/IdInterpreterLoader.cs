using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// An ResourceLoader that attempts to load Resources based on Identifiers. The Identifier's are
	/// meant to specify where to load a resource from that is not specified in code, such as being
	/// loaded from an AssetBundle, which may be downloaded during runtime of the game.
	/// 
	/// See the Resources/IdentifierTest.unity for an example. Understanding how IdentifierLoaders/
	/// Interpreters etc work in a more abstract step is still very useful.
	/// However, the code you will probably use is:
	/// 
	/// GetComponent<IdentifierLoader>().LoadResource<SomeObject>( "Unique Editor Prefab Name or File Path To Ink" )
	/// 
	/// And enablling the pref AssetBundlePrefs.SimulateBundles in the Prefs SetupWindow file under Preferences in the GUI
	/// </summary>
	public class IdInterpreterLoader : ResourceLoader
	{
		/// <summary>
		/// Once this is set, AddNewLowestPriorityInterpreter ignores any further interpreters.
		/// </summary>
		private bool AddedInterpreters;
		private readonly List<IdInterpreter> Interpreters = new List<IdInterpreter>();
		
		[Inject]
		public AssetBundleManager AssetBundleManager { private get; set; }
		
		[Inject] public AssetPathProviderInterface PathProvider { private get; set; }
		
		[Inject] public UnityResourceLoader UnityResourceLoader { private get; set; }
		
		/// <summary>
		/// Order sets priority. Asset bundles come first, when they are simulated or downloads are
		/// enabled, and Resources is the last resort.
		/// </summary>
		private void AddInterpreters()
		{
			PathProvider.SetAssetPathsManifest(null);
			
			if (AssetBundlePrefs.SimulateBundles || !AssetBundlePrefs.DisableAssetBundleDownload)
			{
				AddNewLowestPriorityInterpreter(new AssetBundleInterpreter(this.AssetBundleManager, PathProvider));
			}

			AddNewLowestPriorityInterpreter(new ResourceLoaderInterpreter(this.UnityResourceLoader));

			AddedInterpreters = true;

		}
		
		/// <summary>
		/// Interpreters are tried in list order, so a later one only gets identifiers that earlier
		/// ones failed to load. After AddInterpreters has run, calls here are silently dropped.
		/// </summary>
		public void AddNewLowestPriorityInterpreter(IdInterpreter newInterpreter)
		{
			if ( !AddedInterpreters )
				Interpreters.Add(newInterpreter);
		}

		public T LoadResource<T>(string identifier) where T : UnityEngine.Object
		{
			// This only logs. The lookup still runs with the null or empty identifier.
			if (string.IsNullOrEmpty(identifier))
			{
				Debug.LogError("Trying to LoadResource using an empty string");
			}

			// Defaults are added only when the list is empty. If any interpreter was added
			// beforehand, the defaults are never added.
			if ( Interpreters.Count == 0 )
			{
				Debug.LogWarning("Called IdInterpretLoader with no interpreters!");
				AddInterpreters(); 
			}


			// The first interpreter that reports success wins. If none does, the result is null.
			foreach (IdInterpreter interpreter in this.Interpreters)
			{
				T resource;
				if (interpreter.LoadResource<T>(identifier, out resource))
				{
					return resource;
				}
			}

			return null;
		}
		
		public ResourceLoadRequest LoadResourceAsync<T>(string identifier, Action<T> onResourceLoaded) where T : UnityEngine.Object
		{
			if (Interpreters.Count == 0)
			{
				Debug.LogWarning("Called IdInterpretLoader with no interpreters!");
				AddInterpreters();
			}

			foreach (var interpreter in Interpreters)
			{
				// The first interpreter that returns a request owns the callback. The rest are not
				// asked.
				if (interpreter.LoadResourceAsync<T>(identifier, onResourceLoaded, out var pendingRequest))
				{
					return pendingRequest;
				}
			}
			
			return null; //We never found the resource!
		}

		public I LoadResource<T, I>(string identifier)
			where T : UnityEngine.Object, I
			where I : class
		{
			var resource = this.LoadResource<T>(identifier);
			// T derives from I, so this is null only when nothing was loaded.
			return resource as I;
		}

		public T LoadPrefab<T>(string identifier) where T : class
		{
			if (Interpreters.Count == 0)
			{
				Debug.LogWarning("Called IdInterpretLoader with no interpreters!");
				AddInterpreters();
			}

			foreach (var interpreter in Interpreters)
			{
				T resource;
				if (interpreter.LoadPrefab<T>(identifier, out resource))
				{
					return resource;
				}
			}

			return null;
		}

		/// <summary>
		/// Unload requests go to every interpreter, not only to the one that loaded the asset.
		/// </summary>
		public void UnloadUnusedAssets()
		{
			foreach (var interpreter in Interpreters)
			{
				interpreter.UnloadUnusedAssets();
			}
		}

		public void UnloadAsset(string resourcePath)
		{
			for (int i = 0; i < Interpreters.Count; ++i)
			{
				Interpreters[i].UnloadAsset(resourcePath);
			}
		}
	}
}
