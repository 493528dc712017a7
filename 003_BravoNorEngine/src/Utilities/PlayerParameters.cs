/*
 * Holds one player's match settings: faction, deck and hand limits, draw counts, starting sun and
 * health, shuffle and mulligan switches, and a super block table. Equals compares field values
 * rather than references. Clone copies every field and then gives the copy its own table through
 * the table's Clone. GetHashCode throws, so instances cannot serve as keys in hashed collections.
 */
using System;
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Utilities
{
	[Serializable]
	public class PlayerParameters 
	{
		public FactionType Faction;
		public int MinimumDeckSize;
		public int InitialCardsToDrawFromDeck;
		public int InitialCardsToDrawFromSuperpowerPool;
		public int NumCardsToDrawPerTurn;
		public int InitialSunCount;
		public bool ShuffleDeckAtStartOfGame;
		public bool ShuffleSuperpowerPoolAtStartOfGame;
		public bool MulliganAtStartOfGame;
		public int MaxHandSize;
		public int InitialHealth;
		public int SuperBlockChance;
		public bool DiesWhenDrawingOnEmpty;
		public bool HasTimedTurns;
		public int BlockMeterMax;
		public int SuperBlockHealthThreshold;
		/// <summary>
		/// A reference-type field, so Clone replaces it on the copy; otherwise the original and the
		/// copy would share one table.
		/// </summary>
		public SuperBlockTable SuperBlockTable = new SuperBlockTable();

		public override bool Equals( object obj )
		{
			if( obj == null ) return false;

			var p = obj as PlayerParameters;
			if( p == null ) return false;

			return AreFieldsEqual( p );
		}

		private bool AreFieldsEqual(PlayerParameters their)
		{
			return
				Faction == their.Faction
				&& MinimumDeckSize == their.MinimumDeckSize
				&& InitialCardsToDrawFromDeck == their.InitialCardsToDrawFromDeck
				&& InitialCardsToDrawFromSuperpowerPool== their.InitialCardsToDrawFromSuperpowerPool
				&& NumCardsToDrawPerTurn == their.NumCardsToDrawPerTurn
				&& InitialSunCount == their.InitialSunCount
				&& ShuffleDeckAtStartOfGame == their.ShuffleDeckAtStartOfGame
				&& ShuffleSuperpowerPoolAtStartOfGame == their.ShuffleSuperpowerPoolAtStartOfGame
				&& MulliganAtStartOfGame == their.MulliganAtStartOfGame
				&& MaxHandSize == their.MaxHandSize
				&& InitialHealth == their.InitialHealth
				&& Math.Abs(SuperBlockChance - their.SuperBlockChance) < 0.001f
				&& SuperBlockHealthThreshold == their.SuperBlockHealthThreshold;
		}

		/// <summary>
		/// This typed overload is chosen when the argument is statically a PlayerParameters; it and
		/// the object overload both end in AreFieldsEqual.
		/// </summary>
		public bool Equals( PlayerParameters p )
		{
			if( p == null ) return false;

			return AreFieldsEqual( p );
		}

		public override int GetHashCode()
		{
			// not checking cause we aren't going to be using these as keys for hash maps
			throw new NotImplementedException( "I don't work in your hash map." );
		}

		public PlayerParameters Clone()
		{
			// MemberwiseClone copies every field shallowly, which suffices for the value-type and
			// enum fields; only the table needs its own copy.
			PlayerParameters clone = ( PlayerParameters ) MemberwiseClone();

			// Clone members uniquely:
			clone.SuperBlockTable = clone.SuperBlockTable.Clone();

			return clone;
		}
	}
}
