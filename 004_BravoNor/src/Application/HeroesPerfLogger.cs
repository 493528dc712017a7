/*
 * Turns the tracker's events into a text report grouped by category, then by event type. Only
 * finished events are counted. Each one adds an inclusive time (end minus start) and an exclusive
 * time that also subtracts its direct sub-events' durations. Both are converted from milliseconds
 * to seconds and kept in sorted lists, so that CalcTimes can read the median by index. Categories
 * are ordered by ordinal full type name, and within each category the event types are ordered by
 * descending inclusive total.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using BravoNor.Engine.Performance;
using UnityEngine;

namespace BravoNor.Application
{
	public class HeroesPerfLogger
	{	
		public StringBuilder GetCostSummaryLog(HeroesPerfTracker perfTracker)
		{
			var eventList = perfTracker.GetEvents();

			// Sub-event ids are looked up in this map, which holds every returned event, finished
			// or not.
			var idToEvent = new Dictionary<int, HeroesPerfTracker.PerfEvent>();
			foreach (var perfEvent in eventList)
			{
				idToEvent[perfEvent.EventId] = perfEvent;
			}

			//Structure: All_Categories[CategoryType][EventType] = Cost
			var eventCategoryToCostInformation = new Dictionary<Type, Dictionary<Type, EventTypeCost>>();
			foreach (var perfEvent in eventList)
			{
				// Unfinished events still carry EndTime -1 and would give negative durations.
				if (!IsFinishedEvent(perfEvent))
					continue;

				Dictionary<Type, EventTypeCost> eventTypeToCostInformation;
				if (!eventCategoryToCostInformation.TryGetValue(perfEvent.Category, out eventTypeToCostInformation))
				{
					eventCategoryToCostInformation[perfEvent.Category] = eventTypeToCostInformation =
						new Dictionary<Type, EventTypeCost>();
				}

				EventTypeCost costInformation;
				if (!eventTypeToCostInformation.TryGetValue(perfEvent.EventType, out costInformation))
				{
					eventTypeToCostInformation[perfEvent.EventType] = costInformation =
						new EventTypeCost();
				}

				++costInformation.ExecutionCount;

				// Times are in Stopwatch milliseconds; a parent from 0 to 100 with children
				// spanning 10–30 and 40–70 gets inclusive 100 and exclusive 100 - 20 - 30 = 50.
				long inclusiveTime = (perfEvent.EndTime - perfEvent.StartTime);
				long exclusiveTime = inclusiveTime;
				// SubEventIds holds only direct children, so grandchildren are already inside a
				// child's span and are not subtracted twice.
				foreach (var subEventId in perfEvent.SubEventIds)
				{
					var subEvent = idToEvent[subEventId];
					exclusiveTime -= (subEvent.EndTime - subEvent.StartTime);
				}

				//Insert both exclusive/inclusive times to sorted list in preparation for stats calculations later.
				SortedInsert(costInformation.InclusiveTimes, (inclusiveTime/1000.0f), Comparer<float>.Default);
				SortedInsert(costInformation.ExclusiveTimes, (exclusiveTime/1000.0f), Comparer<float>.Default);
			}

			//Calculate Min/Max/Avg/Total for each category/event-type.
			foreach (var categoryEventCostInformation in eventCategoryToCostInformation.Values)
			{
				foreach (var eventInformation in categoryEventCostInformation.Values)
				{
					CalcTimes(eventInformation.InclusiveTimes, ref eventInformation.InclusiveTimeInfo);
					CalcTimes(eventInformation.ExclusiveTimes, ref eventInformation.ExclusiveTimeInfo);
				}
			}

			//Sort Each Category/Event-Type by Inclusive-Time Total (and sort categories by name)
			var perfLog = new StringBuilder();
			var sortedCategoryKeys = new List<Type>(eventCategoryToCostInformation.Keys);
			// Comparing Type.ToString orders categories by namespace-qualified name, while the
			// header below prints only the short Name.
			sortedCategoryKeys.Sort((a, b)=> { return string.CompareOrdinal(a.ToString(), b.ToString()); });
			foreach (var categoryType in sortedCategoryKeys)
			{
				perfLog.AppendFormat("Category: {0}\n\n", categoryType.Name);
				
				var categoryEventTypeCosts = eventCategoryToCostInformation[categoryType];
				var sortedEventTypeKeys = new List<Type>(categoryEventTypeCosts.Keys);
				sortedEventTypeKeys.Sort(
					(eventTypeA, eventTypeB) => 
					{
						var costA = categoryEventTypeCosts[eventTypeA];
						var costB = categoryEventTypeCosts[eventTypeB];
						// Comparing B to A gives descending order, so the costliest event type is
						// listed first.
						return costB.InclusiveTimeInfo.Total.CompareTo(costA.InclusiveTimeInfo.Total);
					});

				foreach(var eventType in sortedEventTypeKeys)
				{
					var costInformation = categoryEventTypeCosts[eventType];
					perfLog.AppendFormat(
	@"[{0}] Count: {1}
  - Inclusive: Min: {2:F3}, Max: {3:F3}, Median: {4:F3}, Mean: {5:F3}, Total: {6:F3}
  - Exclusive: Min: {7:F3}, Max: {8:F3}, Median: {9:F3}, Mean: {10:F3}, Total: {11:F3}
",
						eventType.Name, costInformation.ExecutionCount,
						costInformation.InclusiveTimeInfo.Min, costInformation.InclusiveTimeInfo.Max,
						costInformation.InclusiveTimeInfo.Median, costInformation.InclusiveTimeInfo.Mean, 
						costInformation.InclusiveTimeInfo.Total, 
						costInformation.ExclusiveTimeInfo.Min, costInformation.ExclusiveTimeInfo.Max,
						costInformation.ExclusiveTimeInfo.Median, costInformation.ExclusiveTimeInfo.Mean,
						costInformation.ExclusiveTimeInfo.Total);
				}
			}

			return perfLog;
		}

		private bool IsFinishedEvent(HeroesPerfTracker.PerfEvent perfEvent)
		{
			// StartEvent sets EndTime to -1 and EndEvent replaces it with a non-negative stopwatch
			// reading.
			return perfEvent.EndTime >= 0;
		}

		/// <summary>
		/// Linear insertion keeps the list ascending, costing O(n) per insert; an entry equal to
		/// existing ones goes after them.
		/// </summary>
		private void SortedInsert<T>(IList<T> list, T entry, IComparer<T> comparer)
		{
			for (var index = 0; index < list.Count; ++index)
			{
				if (comparer.Compare(entry, list[index]) < 0)
				{
					list.Insert(index, entry);
					return;
				}
			}

			list.Add(entry);
		}
		
		/// <summary>
		/// The lists are never empty here, because an EventTypeCost is created only when a finished
		/// event is added to it.
		/// </summary>
		private void CalcTimes(IList<float> values,
			ref TrackedTime outputTrackedTime)
		{
			float min = float.MaxValue;
			float max = float.MinValue;
			double total = 0;

			foreach (float value in values)
			{
				total += value;
				min = Mathf.Min(min, value);
				max = Mathf.Max(max, value);
			}

			outputTrackedTime.Min = min;
			outputTrackedTime.Max = max;
			// For an even count this takes the upper middle element: [1, 2, 3, 4] gives 3.
			outputTrackedTime.Median = values[values.Count/2];
			// The sum is held in a double and is only narrowed to float for the stored mean and
			// total.
			outputTrackedTime.Mean = (float)(total / values.Count);
			outputTrackedTime.Total = (float)total;
		}
	
		/// <summary>
		/// This is a class, so the instance fetched from the dictionary is modified in place;
		/// TrackedTime is a struct and is therefore filled through ref.
		/// </summary>
		private class EventTypeCost
		{	
			public int ExecutionCount = 0;

			public readonly List<float> InclusiveTimes = new List<float>();
			public readonly List<float> ExclusiveTimes = new List<float>();

			public TrackedTime InclusiveTimeInfo;
			public TrackedTime ExclusiveTimeInfo;
		};

		private struct TrackedTime
		{
			public float Min;
			public float Max;
			public float Median;
			public float Mean;
			public float Total;
		}
	}
}
