/*
 * Holds the commands that prepare the IxlaRia context. They hand the context view's
 * IxlaRiaInterface to the wrapper and the cheat manager, and start full or disabled social setup.
 * They also make sure the screen loader has an AntViewRoot child, and install localizer and
 * resource-loader delegates. The default commands install fallback delegates, which
 * SetupLocalizerCommand and SetupResourceLoaderCommand replace with delegates supplied as their
 * signal's payload.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using UnityEngine;
using System;

namespace IxlaRia
{
	public class SetupIxlaRiaIdentityComponentCommand : Command
	{
		public SetupIxlaRiaIdentityComponentCommand() : base() 
		{
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView 
		{
			get;
			set;
		}

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper 
		{
			get;
			set;
		}

		public override void Execute() 
		{
			// The wrapper receives the IxlaRiaInterface component found on the context view's
			// GameObject, not the GameObject itself.
			IxlaRiaWrapper.SetupIdentity(contextView.GetComponent<IxlaRiaInterface>());
		}
	}

	public class SetupIxlaRiaSocialComponentsSignal : Signal
	{
		public SetupIxlaRiaSocialComponentsSignal() : base() 
		{
		}
	}

	public class SetupIxlaRiaSocialComponentsCommand : Command
	{
		public SetupIxlaRiaSocialComponentsCommand() : base() 
		{
		}
		
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper 
		{
			get;
			set;
		}
		
		public override void Execute() 
		{
			IxlaRiaWrapper.SetupSocial();
		}
	}

	public class SetupIxlaRiaDisabledSocialComponentsSignal : Signal
	{
		public SetupIxlaRiaDisabledSocialComponentsSignal() : base() 
		{
		}
	}

	public class SetupIxlaRiaDisabledSocialComponentsCommand : Command
	{
		public SetupIxlaRiaDisabledSocialComponentsCommand() : base() 
		{
		}
		
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper 
		{
			get;
			set;
		}
		
		public override void Execute() 
		{
			IxlaRiaWrapper.SetupDisabledSocial();
		}
	}

	public class SetupAntViewRootCommand : Command
	{
		public SetupAntViewRootCommand() : base() 
		{
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView 
		{
			get;
			set;
		}

		[Inject]
		public IScreenLoader ScreenLoader 
		{
			get;
			set;
		}

		public override void Execute() 
		{
			// FindChild checks only direct children by name, so an AntViewRoot nested deeper is
			// not found and a new one is created.
			Transform antViewRootTransform = contextView.transform.FindChild("AntViewRoot");
			GameObject antViewRootGameObject = (antViewRootTransform != null) ? antViewRootTransform.gameObject : null;
			// Creating the child only when it is absent means running the command twice reuses one
			// root instead of adding a second.
			if (antViewRootGameObject == null)
			{
				antViewRootGameObject = new GameObject("AntViewRoot");
				antViewRootGameObject.transform.SetParent(contextView.transform);
			}
			
			ScreenLoader.SetRoot(antViewRootGameObject);
		}
	}

	public class SetupCheatManagerCommand : Command
	{
		public SetupCheatManagerCommand() : base() 
		{
		}
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView 
		{
			get;
			set;
		}
		
		[Inject]
		public CheatManager CheatManager 
		{
			get;
			set;
		}
		
		public override void Execute() 
		{
			CheatManager.Setup(contextView.GetComponent<IxlaRiaInterface>());
		}
	}


	public class  SetupDefaultLocalizerCommand : Command
	{
		[Inject]
		public ILocalizer LocalizationLoader
		{
			get;
			set;
		}

		public override void Execute()
		{
			
			// Fallbacks for when no real localization is supplied: every key reports no
			// localization and resolves to itself, so GetLocalizedString("MENU_PLAY") returns
			// "MENU_PLAY".
			LocalizerDelegates localizerDelegates = new LocalizerDelegates()
			{
				hasLocalization	=	HasLocalizationAvailable,
				getLocalizedString = 	GetLocalizedString
			};
			
			LocalizationLoader.SetLocalizerDelegates( localizerDelegates );
		}
		
		bool HasLocalizationAvailable(string key)
		{
			return false;
		}
		string GetLocalizedString(string key)
		{
			return key;
		}
	}

	public class SetupDefaultResourceLoaderCommand : Command
	{
		[Inject]
		public IResourceLoader ResourceLoader
		{
			get;
			set;
		}

		public override void Execute()
		{
			ResourceLoaderDelegates resourceLoaderDelegates = new ResourceLoaderDelegates()
			{
				loader		=	LoadResource,
				asyncLoader	=	LoadResourceAsync,
				instantiator = 	InstantiateResource
			};
			
			ResourceLoader.SetResourceLoaderDelegates( resourceLoaderDelegates );
		}
		
		UnityEngine.Object LoadResource(string path)
		{
			// Resources.Load finds assets only under Resources folders and returns null when the
			// path matches none.
			return UnityEngine.Resources.Load<UnityEngine.Object>( path );
		}

		GameObject InstantiateResource(GameObject templateGameObject)
		{
			// Instantiate clones the template; the cast is there because this overload returns
			// UnityEngine.Object.
			return (GameObject) GameObject.Instantiate( templateGameObject );
		}

		void LoadResourceAsync(string path, Action<UnityEngine.Object> onResourceLoaded )
		{
		}
	}

	public class SetupLocalizerSignal : Signal<LocalizerDelegates>
	{
		public SetupLocalizerSignal()
			: base()
		{
		}
	}
	
	public class SetupLocalizerCommand : Command
	{
		[Inject]
		public LocalizerDelegates Delegates
		{
			get;
			set;
		}
		
		[Inject]
		public ILocalizer Localizer
		{
			get;
			set;
		}
		
		public override void Execute()
		{
			// Hands the injected delegates to the localizer through the same call
			// SetupDefaultLocalizerCommand uses for its fallbacks.
			Localizer.SetLocalizerDelegates( Delegates );
		}
	}

	public class SetupResourceLoaderSignal : Signal<ResourceLoaderDelegates>
	{
		public SetupResourceLoaderSignal()
			: base()
		{
		}
	}
	
	public class SetupResourceLoaderCommand : Command
	{
		[Inject]
		public ResourceLoaderDelegates Delegates
		{
			get;
			set;
		}
		
		[Inject]
		public IResourceLoader ResourceLoader
		{
			get;
			set;
		}
		
		public override void Execute()
		{
			// Makes the same call as the default loader command and
			// IxlaRiaInterface.SetResourceLoaderDelegates, but passes the injected delegates.
			ResourceLoader.SetResourceLoaderDelegates( Delegates );
		}
	}
}
