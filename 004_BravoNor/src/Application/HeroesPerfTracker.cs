/*
 * Records nested timing events for each thread. StartEvent finds or creates the calling thread's
 * lists under the lock, then creates an event with the next id and a stopwatch millisecond start
 * time. It links the new event as a sub-event of the thread's current top event and pushes it.
 * EndEvent pops that top event and stamps its end time, so calls must pair and nest on the same
 * thread. GetEvents copies every thread's event list under the lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BravoNor.Engine.Performance;

namespace BravoNor.Application
{
	public class HeroesPerfTracker : PerfTracker
	{
		public class PerfEvent
		{
			public int EventId;
			public string ThreadName;
			public Type Category;
			public Type EventType;
			public string Log;
			public long StartTime;
			public long EndTime; //-1 for unfinished events
			
			public readonly List<int> SubEventIds = new List<int>();
		}

		private class PerThreadEventLists
		{
			public readonly List<PerfEvent> AllEvents = new List<PerfEvent>();
			public readonly Stack<PerfEvent> ActiveEvents = new Stack<PerfEvent>();	
		}

		/// <summary>
		/// Started in the constructor, so all times are milliseconds since this tracker was
		/// created.
		/// </summary>
		private readonly System.Diagnostics.Stopwatch Stopwatch;

		private readonly object LockObject = new object();
		private readonly Dictionary<int, PerThreadEventLists> ThreadIdToEventLists = new Dictionary<int, PerThreadEventLists>();
		
		/// <summary>
		/// Starts at -1 so that the first event created gets id 0.
		/// </summary>
		private int LastUsedEventId = -1;

		public HeroesPerfTracker()
		{
			Stopwatch = Stopwatch.StartNew();
		}

		public void StartEvent(Type eventCategory, Type eventType, string eventLog)
		{
			PerThreadEventLists eventStack;
			string currentThreadName = Thread.CurrentThread.Name ?? "<UNKNOWN>";
			int currentThreadId = Thread.CurrentThread.ManagedThreadId;
			lock (LockObject)
			{
				PerThreadEventLists tmpEventStack;
				if (ThreadIdToEventLists.ContainsKey(currentThreadId))
				{
					tmpEventStack = ThreadIdToEventLists[currentThreadId];
				}
				else
				{
					tmpEventStack = ThreadIdToEventLists[currentThreadId] = new PerThreadEventLists();
				}
				eventStack = tmpEventStack;
				//Note: Because the container can never be removed, we can safely access the
				//      container outside the lock.
			}

			var newEvent = this.CreateNewEvent();
			newEvent.Category = eventCategory;
			newEvent.EventType = eventType;
			newEvent.Log = eventLog;
			newEvent.StartTime = Stopwatch.ElapsedMilliseconds;
			newEvent.EndTime = -1;
			newEvent.ThreadName = currentThreadName;
			
			eventStack.AllEvents.Add(newEvent);
			// The event that is currently open on this thread becomes the parent, which is how
			// SubEventIds forms the nesting tree.
			if (eventStack.ActiveEvents.Count > 0)
			{
				var sparentEvent = eventStack.ActiveEvents.Peek();
				sparentEvent.SubEventIds.Add(newEvent.EventId);
			}

			eventStack.ActiveEvents.Push(newEvent);
		}

		public void EndEvent()
		{
			PerThreadEventLists eventStack;
			lock (LockObject)
			{
				int currentThreadId = Thread.CurrentThread.ManagedThreadId;
				// Calling EndEvent on a thread that never called StartEvent throws
				// KeyNotFoundException.
				eventStack = ThreadIdToEventLists[currentThreadId];
				//Note: Because the container can never be removed, we can safely access the
				//      container outside the lock.
			}

			// Extra EndEvent calls beyond the open events throw InvalidOperationException from the
			// empty stack.
			var endingEvent = eventStack.ActiveEvents.Pop();
			endingEvent.EndTime = Stopwatch.ElapsedMilliseconds;
		}
	
		public List<PerfEvent> GetEvents()
		{
			var allEvents = new List<PerfEvent>();
			lock (LockObject)
			{
				foreach (var eventStackObj in ThreadIdToEventLists.Values)
				{
					allEvents.AddRange(eventStackObj.AllEvents);
				}
			}
			return allEvents;
		}

		private PerfEvent CreateNewEvent()
		{		
			PerfEvent newEvent = new PerfEvent();
			++LastUsedEventId;
			newEvent.EventId = LastUsedEventId;
			return newEvent;
		}
	}
}
