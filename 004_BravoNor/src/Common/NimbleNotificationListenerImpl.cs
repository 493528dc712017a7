/*
 * Lets callers register handlers per event name on the bridge notification center and have them
 * invoked through the main-thread action router. A single lazily created bridge listener is shared
 * by all event names and is registered for a name the first time that name is looked up. The
 * bridge callback does not call handlers itself; it wraps the call in an action and routes it to
 * the injected router, and when that action runs, every handler for the name receives the user
 * data.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using Notification = NimbleBridge_NotificationCenter;
using Listener = NimbleBridge_NotificationListener;

namespace BravoNor.Common
{
	public class NimbleNotificationListenerImpl : NimbleNotificationListener
	{
		#region Injected Services
		[Inject]
		public IActionRouter MainThreadActionRouter { private get; set; }
		#endregion // Injected Services


		private Listener NimbleBridgeNotificationListenerField;
		
		private readonly Dictionary<string, List<Action<Dictionary<string, object>>>> Listeners =
			new Dictionary<string, List<Action<Dictionary<string, object>>>>();

		private Listener NimbleBridgeNotificationListener
		{
			get
			{
				if( NimbleBridgeNotificationListenerField == null )
				{
					NimbleBridgeNotificationListenerField = new Listener( WorkerThreadCallback );
				}

				return NimbleBridgeNotificationListenerField;
			}
		}

		public void RegisterListener( string eventName, Action<Dictionary<string, object>> onEventAction )
		{
			List<Action<Dictionary<string, object>>> notificationList = GetListenerListForevent( eventName );
			notificationList.Add( onEventAction );
		}

		public void UnregisterListener( string eventName, Action<Dictionary<string, object>> onEventAction )
		{
			List<Action<Dictionary<string, object>>> notificationList = GetListenerListForevent( eventName );
			notificationList.Remove( onEventAction );
		}

		/// <summary>
		/// Any lookup, including one from UnregisterListener or from a callback, creates an empty
		/// list and registers the name with the notification center if the name is absent; lists
		/// are never removed, even when empty.
		/// </summary>
		private List<Action<Dictionary<string, object>>> GetListenerListForevent( string eventName )
		{
			if( !Listeners.ContainsKey( eventName ) )
			{
				Listeners.Add( eventName, new List<Action<Dictionary<string, object>>>() );
				Notification.RegisterListener( eventName, NimbleBridgeNotificationListener );
			}

			List<Action<Dictionary<string, object>>> notificationList = Listeners[ eventName ];
			return notificationList;
		}

		private void WorkerThreadCallback( string name, Dictionary<string, object> userData, Listener nimbleListener )
		{
			Action mainThreadAction = () => MainThreadCallback( name, userData );
			MainThreadActionRouter.RouteActionToMainThread( mainThreadAction );
		}

		private void MainThreadCallback( string name, Dictionary<string, object> userData )
		{
			List<Action<Dictionary<string, object>>> notificationList = GetListenerListForevent( name );

			// Iterates over a copy, so handlers can register or unregister during dispatch without
			// breaking the loop.
			foreach( Action<Dictionary<string, object>> registeredAction in new List<Action<Dictionary<string, object>>>( notificationList ) )
			{
				registeredAction( userData );
			}
		}
	}
}
