/*
 * Models what a player owns and can spend. This includes card copy counts keyed by int id, hero
 * copy counts keyed by string id, gem and silver tallies, sparks, an install timestamp and
 * unopened booster packs. BoosterPackContents and UnopenedBoosterPack are small holders that can
 * clone and print themselves, and PlayerInventory.Clone uses them to copy its pack list. Balances
 * are computed rather than stored: total gems are earned plus purchased, and spendable silver is
 * acquired minus spent. The install time is stored as Unix seconds and converted to a DateTime the
 * first time it is asked for, then cached on the instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FullSerializer;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Data
{
	/// <summary>
	/// A struct, so plain assignment already copies both fields; Clone returns the same values
	/// explicitly.
	/// </summary>
	public struct BoosterPackContents
	{
		public bool IsHero;
		public string Id;

		public override string ToString()
		{
			return string.Format( "BoosterPackContents <Id = {0}, IsHero = {1}>", Id, IsHero );
		}

		public BoosterPackContents Clone()
		{
			var clone = new BoosterPackContents
			{
				Id = Id,
				IsHero = IsHero
			};

			return clone;
		}
	}

	public class UnopenedBoosterPack
	{
		public List<BoosterPackContents> Contents = new List<BoosterPackContents>();
		public string PackTypeId;

		public UnopenedBoosterPack Clone()
		{
			string packTypeClone = PackTypeId;

			var pack = new UnopenedBoosterPack
			{
				PackTypeId = packTypeClone,
			};

			// Contents are added to the new pack's own list, so adding or removing entries on the
			// copy leaves the source pack's list unchanged.
			foreach( var boosterPackContents in Contents )
			{
				pack.Contents.Add( boosterPackContents.Clone() );
			}
			return pack;
		}

		public override string ToString()
		{
			return string.Format( "PackTypeId {0}, contents: [{1}]", PackTypeId,
				string.Join(",",
					Contents.Select( boosterPackContentse => boosterPackContentse.ToString() ).ToArray()
				)
			);
		}
	}

	public class PlayerInventory
	{
		public Dictionary<int, int> Cards = new Dictionary<int, int>();
		public Dictionary<string, int> Heroes = new Dictionary<string, int>();
		public int GemsEarned;
		public int GemsPurchased;
		public int SilverAcquired;
		public int SilverSpent;
		public int Sparks;
		public long InstallDate;
		/// <summary>
		/// Cache for GetInstallDateTime; Clone does not carry it over, so a copy recomputes it on
		/// first use.
		/// </summary>
		private System.DateTime? InstallDateTime;
		public List<UnopenedBoosterPack> UnopenedBoosterPacks = new List<UnopenedBoosterPack>();

		/// <summary>
		/// Not written by FullSerializer, so it only lives on in-memory instances, although Clone
		/// does copy it.
		/// </summary>
		[fsIgnore]
		public string BatchIdentifier;

		public PlayerInventory Clone()
		{
			int gemsEarned = GemsEarned;
			int gemsPurchased = GemsPurchased;
			int silver = SilverAcquired;
			int silverSpent = SilverSpent;
			int sparks = Sparks;
			long installDate = InstallDate;
			string batchIdentifier = BatchIdentifier;

			var pi = new PlayerInventory
			{
				GemsEarned = gemsEarned,
				GemsPurchased = gemsPurchased,
				SilverAcquired = silver,
				SilverSpent = silverSpent,
				Sparks = sparks,
				InstallDate = installDate,
				BatchIdentifier = batchIdentifier
			};

			// Entries are copied key by key into the copy's own dictionaries, so later count
			// changes on either inventory stay separate.
			foreach( var cardCopyCount in Cards )
			{
				pi.Cards[cardCopyCount.Key] = cardCopyCount.Value;
			}

			foreach( var heroCopyCount in Heroes )
			{
				pi.Heroes[ heroCopyCount.Key ] = heroCopyCount.Value;
			}

			foreach( UnopenedBoosterPack pack in UnopenedBoosterPacks )
			{
				pi.UnopenedBoosterPacks.Add( pack.Clone() );
			}

			return pi;
		}

		/// <summary>
		/// For example, 40 earned plus 10 purchased returns 50.
		/// </summary>
		public int GetTotalGems()
		{
			return GemsEarned + GemsPurchased;
		}

		/// <summary>
		/// This can go negative: 30 acquired and 50 spent returns -20.
		/// </summary>
		public int GetAvailableSilver()
		{
			return SilverAcquired - SilverSpent;
		}

		/// <summary>
		/// A zero InstallDate returns the Unix epoch without caching it, so a later non-zero value
		/// is still picked up. Any other value is converted once and cached, so later changes to
		/// InstallDate are not reflected.
		/// </summary>
		public virtual System.DateTime GetInstallDateTime()
		{
			if( !InstallDateTime.HasValue )
			{
				if( InstallDate == 0 )
				{
					return DateTimeUtils.Epoch;
				}

				this.InstallDateTime = InstallDate.UnixTimestampInSecondsToDateTime();
			}

			return InstallDateTime.Value;
		}

		/// <summary>
		/// Each builder ends its section with a newline of its own, so each label in this format
		/// starts on a fresh line.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "cards:\n{0}buildHeroString:\n{1}installDate: {2}", BuildCardString(), BuildHeroString(), InstallDate );
		}

		private string BuildCardString()
		{
			StringBuilder cards = new StringBuilder();

			foreach( KeyValuePair<int, int> pair in Cards )
			{
				cards.Append( string.Format( "cardKey {0}: count: {1}\n", pair.Key, pair.Value ) );
			}

			cards.Append("\n");

			return cards.ToString();
		}

		private string BuildHeroString()
		{
			StringBuilder heroes = new StringBuilder();

			foreach( KeyValuePair<string, int> pair in Heroes )
			{
				heroes.Append( string.Format( "heroKey {0}: count: {1}\n", pair.Key, pair.Value ) );
			}

			heroes.Append( "\n" );

			return heroes.ToString();
		}
	}
}
