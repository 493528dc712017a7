/*
 * Serves as the host game's entry point: a context-view component that builds the IxlaRia context
 * in Awake. Callers then dispatch or fetch signals and other bound instances through that
 * context's injection binder. Persona, friend, chat and authenticator queries are forwarded to the
 * IxlaRiaWrapper singleton. Every binder-based method depends on Awake having run, because before
 * that context is unset.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using strange.extensions.command.api;

namespace IxlaRia
{
	public class IxlaRiaInterface : ContextView
	{
		/// <summary>
		/// Public, so Unity serializes these flags and they can be set per scene; nothing in this
		/// class reads them.
		/// </summary>
		public bool 	ShouldInitiateSocialComponentsAutomatically;
		public bool ShouldSetUserCoppaCompliantAutomatically;
		public bool PreventIdentityReconciliationScreenFromShowing = false;

		public IxlaRiaInterface() : base()
		{
		}

		private void Awake()
		{
			// Unity calls Awake when the object loads, so the context exists before other
			// components' Start methods call into this class.
			context = CreateContext();
		}

		/// <summary>
		/// Override to supply a different context; the accessors below cast context to
		/// IxlaRiaContext, so the override must return one.
		/// </summary>
		protected virtual IxlaRiaContext CreateContext()
		{
			return new IxlaRiaDefaultContext(this);
		}

		/// <summary>
		/// Resolves the signal from the context's injection binder and dispatches it, skipping the
		/// dispatch when null comes back.
		/// </summary>
		public void DispatchSignal<T>() where T : Signal
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

			if(signal != null)
			{
				signal.Dispatch();
			}

		}

		/// <summary>
		/// The constraint ties the argument type to the signal's payload type, as in
		/// DispatchSignalWithValue&lt;HasIdentityConflictSignal, bool&gt;(true).
		/// </summary>
		public void DispatchSignalWithValue<T, U>(U param) where T : Signal<U>
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

			if(signal != null)
			{
				signal.Dispatch(param);
			}
		}

		public void DispatchSignalWithValues<T, U, V>(U param, V param2) where T : Signal<U, V>
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

			if(signal != null)
			{
				signal.Dispatch(param, param2);
			}
		}

		public void DispatchSignalWithValues<T, U, V, W>(U param, V param2, W param3) where T : Signal<U, V, W>
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

			if(signal != null)
			{
				signal.Dispatch(param, param2, param3);
			}
		}

		public void DispatchSignalWithValues<T, U, V, W, X>(U param, V param2, W param3, X param4) where T : Signal<U, V, W, X>
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

			if(signal != null)
			{
				signal.Dispatch(param, param2, param3, param4);
			}
		}

		/// <summary>
		/// Unlike the Dispatch methods, this hands back the binder's result without any null check.
		/// </summary>
		public T GetInstance<T>()
		{
			var instance = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

			return instance;
		}

		/// <summary>
		/// The GetSignal methods only fetch, so the caller can add listeners or dispatch later.
		/// Their extra type parameters exist only to constrain T.
		/// </summary>
		public T GetSignal<T>() where T : Signal
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
			
			return signal;
		}

		public T GetSignalWithParam<T, U>() where T : Signal<U>
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
			
			return signal;
		}

		public T GetSignalWithParams<T, U, V>() where T : Signal<U, V> 
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
			
			return signal;
		}

		public T GetSignalWithParams<T, U, V, W>() where T : Signal<U, V, W>
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
			
			return signal;
		}
		
		public T GetSignalWithParams<T, U, V, W, X>() where T : Signal<U, V, W, X>
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

			return signal;
		}

		public ChallengeReadyForPlaySignal GetChallengeReadyForPlaySignal()
		{
			var signal = ((context as IxlaRiaContext).injectionBinder).GetInstance<ChallengeReadyForPlaySignal>();
			
			return signal;
		}

		/// <summary>
		/// Goes straight to the context rather than through SetupResourceLoaderSignal.
		/// </summary>
		public void SetResourceLoaderDelegates(ResourceLoaderDelegates delegates)
		{
			(context as IxlaRiaContext).SetResourceLoaderDelegates(delegates);
		}

		/// <summary>
		/// These three queries return false while the wrapper singleton does not exist, so they can
		/// be polled during startup.
		/// </summary>
		public bool IsNimbleInitializeInvoked()
		{
			if (IxlaRiaWrapper.Instance == null)
				return false;

			return IxlaRiaWrapper.Instance.isNimbleInitializeInvoked;
		}

		public bool IsNimbleInitializeFailedWithoutIdentityInvoked()
		{
			if (IxlaRiaWrapper.Instance == null)
				return false;
			
			return IxlaRiaWrapper.Instance.isNimbleInitializeFailedWithoutIdentityInvoked;
		}

		public bool HasConflictedIds()
		{
			if (IxlaRiaWrapper.Instance == null)
				return false;
			
			return IxlaRiaWrapper.Instance.HasConflictedIds;
		}

		public bool IsPersonaAvailable()
		{
			return IxlaRiaWrapper.Instance.IsPersonaAvailable();
		}

		public bool HasPersonaNameBeenSet()
		{
			return IxlaRiaWrapper.Instance.HasPersonaNameBeenSetByUser();
		}

		/// <summary>
		/// Reads DisplayName from the IxlaRiaUser bound in the context, not from the wrapper.
		/// </summary>
		public string GetPersonaName() 
		{
			var currentPlayerIdentity = ((context as IxlaRiaContext).injectionBinder).GetInstance<IxlaRiaUser>();
			return currentPlayerIdentity.DisplayName;
		}

		public List<FriendRecord> GetFriends()
		{
			var friendDatabase = IxlaRiaWrapper.Instance.GetFriendsDatabase();
			return friendDatabase.FriendRecords;
		}

		public void CheatResetPersonaName() 
		{
			IxlaRiaWrapper.Instance.CheatResetPersonaName();
		}

		public int ChatGetUnreadMessageCount()
		{
			ChatLogDatabase chatDatabase = IxlaRiaWrapper.Instance.GetChatDatabase();
			// A missing chat database counts as zero unread messages.
			if (chatDatabase != null) 
			{ 
				return chatDatabase.GetUnreadMessageCount();
			}
			else
			{
				return 0;
			}
		}

		public bool IsLoggedInToSecondaryAuthenticator()
		{
			// More than one logged-in authenticator counts as a secondary login: a count of 2
			// returns true and a count of 1 returns false.
			return IxlaRiaWrapper.Instance.NimbleNexus.GetLoggedInAuthenticators().Count > 1;
		}

		public Signal<FriendRecord> GetFriendAddedSignal()
		{
			FriendsDatabase db = IxlaRiaWrapper.Instance.GetFriendsDatabase();
			return db.FriendAddedSignal;
		}

		public Signal<FriendRecord> GetInvitationAddedSignal()
		{
			// The invitations database is also a FriendsDatabase, so this returns its
			// FriendAddedSignal, which is separate from the friends list's signal.
			FriendsDatabase db = IxlaRiaWrapper.Instance.GetInvitationsDatabase();
			return db.FriendAddedSignal;
		}
		
        public void PresenceAddCustomDefinition(UserPresence presence)
        {
            IxlaRiaWrapper.Instance.PresenceAddCustomDefinition(presence);
		}
	}
}
