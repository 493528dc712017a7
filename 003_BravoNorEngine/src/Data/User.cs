/*
 * Keeps per-user tag counters in one string-keyed dictionary, alongside a map of named dates. A
 * fixed tag's key is "TC-" plus its enum value cast to uint. A dynamic tag's key joins a prefix
 * chosen by its type with an id from the caller, so HeroGamesPlayed with id "abc" becomes
 * "HG-abc". Reads treat a missing key as 0, writes add a delta to the current value, and NeedsSync
 * reports whether any counter exists. UserDates maps each named date to the rule used when two
 * stored values disagree.
 */
using System;
using System.Collections.Generic;
using FullSerializer;

namespace BravoNor.Engine.Data
{
	public class User
	{
		private const string TAG_COUNTER_FORMAT = "TC-{0}";

		private const string HERO_GAMES_PLAYED_FORMAT      = "HG-{0}";
		private const string FUQ_PRORGRESS_FORMAT          = "FQP-{0}";
		private const string FUQ_COMPLETION_FORMAT         = "FQC-{0}";
		private const string PVE_PROGRESS_WINS_FORMAT      = "PW-{0}";
		private const string PVE_PROGRESS_LOSSES_FORMAT    = "PL-{0}";
		private const string LINEAR_QUEST_COMPLETION_FORMAT = "LQ-{0}";
		private const string FUQ_DELAY_FORMAT              = "FQD-{0}";

		[fsIgnore]
		public string LegacyProperty_Id;

		[fsIgnore]
		public DateTime LegacyProperty_InstallDateTime;

		public readonly Dictionary<string, int> TagCounters = new Dictionary<string, int>();

		[fsIgnore]
		public string BatchIdentifier;

		/// <summary>
		/// Maps string keys to inner maps of string to long; no method in this class reads or
		/// writes it.
		/// </summary>
		public Dictionary<string, Dictionary<string, long>> NamedDates = new Dictionary<string, Dictionary<string, long>>();

		/// <summary>
		/// Returns true once any key exists, even if every counter is 0, because clearing a tag or
		/// adding a zero delta leaves the key in place.
		/// </summary>
		public bool NeedsSync()
		{
			return TagCounters.Count > 0;
		}

		public int GetTagCount()
		{
			return TagCounters.Count;
		}

		/// <summary>
		/// Sets the counter to 0 but keeps the key, so TagDefined still returns true afterwards.
		/// </summary>
		public void CheatClearTag( UserTag userTag )
		{
			TagCounters[ KeyForUserTag( userTag ) ] = 0;
		}

		private static string KeyForUserTag( UserTag userTag )
		{
			// The key holds the numeric value rather than the member name, so enum value 7 gives
			// "TC-7". Renaming a member keeps its stored key, but renumbering it does not.
			return string.Format( TAG_COUNTER_FORMAT, ( uint )userTag );
		}

		public bool TagDefined( UserTag userTag )
		{
			return TagCounters.ContainsKey( KeyForUserTag( userTag ) );
		}

		public void Tag( UserTag userTag, int counterDelta )
		{
			int newValue;
			string key = KeyForUserTag( userTag );
			// TryGetValue leaves newValue at 0 when the key is absent, so the first call stores
			// the delta itself. A delta of 3 stores 3, and a later delta of -1 leaves 2.
			TagCounters.TryGetValue( key, out newValue );
			TagCounters[ key ] = newValue + counterDelta;
		}

		public int GetTagValue( UserTag userTag )
		{
			int existingCount;
			TagCounters.TryGetValue( KeyForUserTag( userTag ), out existingCount );
			return existingCount;
		}

		public bool IsTagDefined( DynamicTagType tagType, string tagId )
		{
			string key = CreateDynamicTag( tagType, tagId );
			return TagCounters.ContainsKey( key );
		}

		public void Tag( DynamicTagType tagType, string tagId, int counterDelta )
		{
			int newValue;
			string key = CreateDynamicTag( tagType, tagId );
			TagCounters.TryGetValue( key, out newValue );
			TagCounters[ key ] = newValue + counterDelta;
		}

		public int GetTagValue( DynamicTagType tagType, string tagId )
		{
			int newValue;
			string key = CreateDynamicTag( tagType, tagId );
			TagCounters.TryGetValue( key, out newValue );

			return newValue;
		}

		/// <summary>
		/// Any tag type without a case throws ArgumentOutOfRangeException instead of producing a
		/// key, so each new DynamicTagType member needs a case here.
		/// </summary>
		private string CreateDynamicTag( DynamicTagType tagType, string tagId )
		{
			string tagTemplate;
			
			switch( tagType )
			{
				case DynamicTagType.HeroGamesPlayed:
				{
					tagTemplate = HERO_GAMES_PLAYED_FORMAT;
					break;
				}

				case DynamicTagType.FeatureUnlockProgress:
				{
					tagTemplate = FUQ_PRORGRESS_FORMAT;
					break;
				}

				case DynamicTagType.FeatureUnlockCompletion:
				{
					tagTemplate = FUQ_COMPLETION_FORMAT;
					break;
				}

				case DynamicTagType.PveProgressWins:
				{
					tagTemplate = PVE_PROGRESS_WINS_FORMAT;
					break;
				}

				case DynamicTagType.PveProgressLosses:
				{
					tagTemplate = PVE_PROGRESS_LOSSES_FORMAT;
					break;
				}
				
				case DynamicTagType.LinearQuestCompletions:
				{
					tagTemplate = LINEAR_QUEST_COMPLETION_FORMAT;
					break;
				}

				case DynamicTagType.FeatureUnlockDelay:
				{
					tagTemplate = FUQ_DELAY_FORMAT;
					break;
				}

				default:
				{
					throw new ArgumentOutOfRangeException();
				}
			}

			return string.Format( tagTemplate, tagId );
		}
	}

	public class UserDates
	{
		/// <summary>
		/// The two "last" dates keep the higher UTC timestamp, the first completed quest keeps the
		/// lower, and Birth is set only once. A date missing from this map has no entry, so reading
		/// it with the indexer throws KeyNotFoundException.
		/// </summary>
		public static readonly Dictionary<NamedDates, DateConflictResolutionLogic> NamedDateResolutionMapping
			= new Dictionary<NamedDates, DateConflictResolutionLogic>()
			{
				{ NamedDates.LastQuestCompleted, DateConflictResolutionLogic.HighestValueInUtcTimestampFormat },
				{ NamedDates.LastPvpGamePlayed, DateConflictResolutionLogic.HighestValueInUtcTimestampFormat },
				{ NamedDates.FirstQuestCompleted, DateConflictResolutionLogic.LowestValueInUtcTimestampFormat },
				{ NamedDates.Birth, DateConflictResolutionLogic.SetOnce }
			};
	}
}
