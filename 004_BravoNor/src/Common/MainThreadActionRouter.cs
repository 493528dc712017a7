/*
 * Queues actions from any thread and runs them inside a coroutine that Initialize starts, so
 * actions queued before Initialize wait until it is called. Every access to the list is locked,
 * and each loop pass takes at most one action from the front, so actions run in arrival order at a
 * rate of one per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Common
{
	public class MainThreadActionRouter : IActionRouter
	{
		#region Injected Services
		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }
		#endregion // Injected Services

		private readonly List<Action> WaitingActionList = new List<Action>();

		public virtual void Initialize()
		{
			RoutineRunner.StartCoroutine( MainThreadListenerDispatcher() );
		}

		public virtual void RouteActionToMainThread( Action mainThreadAction )
		{
			lock( WaitingActionList )
			{
				WaitingActionList.Add( mainThreadAction );
			}
		}

		private IEnumerator MainThreadListenerDispatcher()
		{
			while( true )
			{
				Action actionToExecute = null;

				lock( WaitingActionList )
				{
					if( WaitingActionList.Count > 0 )
					{
						actionToExecute = WaitingActionList[ 0 ];
						WaitingActionList.RemoveAt( 0 );
					}
				}

				if( actionToExecute != null )
				{
					// Runs outside the lock, so the action can route further actions without
					// blocking.
					actionToExecute();
				}

				yield return null;
			}
		}
	}
}
