/*
 * Serializes and deserializes player inventory, booster packs, funnel and UI-progress records, a
 * key-hash cache and the user record in the protobuf wire format, as static Write and Read
 * overloads on a protobuf-net TypeModel. Each Write emits fields in ascending field-number order,
 * nesting child messages and map entries as length-delimited sub-items between StartSubItem and
 * EndSubItem. Each Read loops over field headers until the current message or sub-item ends,
 * dispatching on field number and skipping unknown fields. The PlayerInventory pair calls the
 * UnopenedBoosterPack pair, which calls the BoosterPackContents pair, while map entries go through
 * key/value-pair overloads. Most readers accept a null target, create it and register it with
 * NoteObject on the first field, or after the loop if none came, and so return a non-null object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;

public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Reads an SpkiHashCache whose only known field, 1, is a string-to-string map sent as repeated
	/// key/value entries, and skips every other field number. When value is null an instance is
	/// created on the first field or after the loop.
	/// </summary>
	private static BravoNor.Engine.Data.SpkiHashCache Read(BravoNor.Engine.Data.SpkiHashCache value, ProtoBuf.ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or enclosing sub-item, which
		// ends the loop; any other value is the field number of the next item.
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (value == null)
				{
					BravoNor.Engine.Data.SpkiHashCache created = new BravoNor.Engine.Data.SpkiHashCache();
					// NoteObject registers the new instance with the reader before any field is
					// filled in; the same create-and-register step repeats in every branch because
					// any field may be the first one seen.
					ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// Unknown field numbers are skipped rather than rejected, so data carrying extra
				// fields still reads.
				source.SkipField();
				break;
			case 1:
			{
				if (value == null)
				{
					BravoNor.Engine.Data.SpkiHashCache created = new BravoNor.Engine.Data.SpkiHashCache();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// If the object already holds a dictionary, entries are added straight into it and
				// merge with what it had; only when it is null is a fresh one built here.
				Dictionary<string, string> spkiHashCacheRecords = value.SpkiHashCacheRecords;
				Dictionary<string, string> dictionary = spkiHashCacheRecords;
				if (spkiHashCacheRecords == null)
				{
					spkiHashCacheRecords = new Dictionary<string, string>();
				}
				// The field number is kept so the loop can consume consecutive entries of this map
				// in one pass; an entry of this field arriving after some other field re-enters
				// this case and is added the same way.
				int fieldNumber = source.FieldNumber;
				do
				{
					Dictionary<string, string> target = spkiHashCacheRecords;
					KeyValuePair<string, string> empty = default(KeyValuePair<string, string>);
					KeyValuePair<string, string> pair = empty;
					SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// StartSubItem limits the reader to this entry's length prefix, so the pair
					// reader's own loop stops at the entry's end, and EndSubItem restores the
					// outer limit. Adding through ICollection throws on a key already present, so
					// a stream carrying the same key twice fails instead of overwriting.
					KeyValuePair<string, string> item = Read(pair, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, string>>)target).Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// When the object already had a dictionary this yields null and nothing more is
				// done, since the entries were added in place.
				dictionary = ((object)dictionary == spkiHashCacheRecords) ? null : spkiHashCacheRecords;
				if (dictionary != null)
				{
					value.SpkiHashCacheRecords.Clear();
					foreach (var entry in dictionary) value.SpkiHashCacheRecords.Add(entry.Key, entry.Value);
				}
				break;
			}
			}
		}
		// A message with no fields still produces a fresh, registered instance instead of null.
		if (value == null)
		{
			BravoNor.Engine.Data.SpkiHashCache created = new BravoNor.Engine.Data.SpkiHashCache();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			value = created;
		}
		return value;
	}
	/// <summary>
	/// Writes FunnelPersistence as three varint int32 fields, 1 to 3, each emitted even when zero.
	/// The exact-type check throws for any subclass, since this writer knows only this type's
	/// fields.
	/// </summary>
	private static void Write(BravoNor.Engine.Utilities.FunnelPersistence obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(BravoNor.Engine.Utilities.FunnelPersistence))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Utilities.FunnelPersistence), obj.GetType());
		}
		int funnelVersion = obj.FunnelVersion;
		// Variant is the varint wire type: 5 takes one byte, while a negative int32 such as -1 is
		// sign-extended to 64 bits and takes ten.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(funnelVersion, dest);
		int lastCompletedFunnelEvent = obj.LastCompletedFunnelEvent;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(lastCompletedFunnelEvent, dest);
		int timeSpentSoFarOnCurrentEvent = obj.TimeSpentSoFarOnCurrentEvent;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(timeSpentSoFarOnCurrentEvent, dest);
	}
	/// <summary>
	/// Reads FunnelPersistence fields 1 to 3 into obj, creating it on the first field when null. A
	/// field repeated in the stream overwrites the earlier value, so the last one wins, and an
	/// absent field leaves whatever obj already held.
	/// </summary>
	private static BravoNor.Engine.Utilities.FunnelPersistence Read(BravoNor.Engine.Utilities.FunnelPersistence obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (obj == null)
				{
					BravoNor.Engine.Utilities.FunnelPersistence created = new BravoNor.Engine.Utilities.FunnelPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.SkipField();
				break;
			case 1:
			{
				if (obj == null)
				{
					BravoNor.Engine.Utilities.FunnelPersistence created = new BravoNor.Engine.Utilities.FunnelPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int funnelVersion;
				obj.FunnelVersion = (funnelVersion = source.ReadInt32());
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BravoNor.Engine.Utilities.FunnelPersistence created = new BravoNor.Engine.Utilities.FunnelPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int funnelVersion;
				obj.LastCompletedFunnelEvent = (funnelVersion = source.ReadInt32());
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					BravoNor.Engine.Utilities.FunnelPersistence created = new BravoNor.Engine.Utilities.FunnelPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int funnelVersion;
				obj.TimeSpentSoFarOnCurrentEvent = (funnelVersion = source.ReadInt32());
				break;
			}
			}
		}
		// As in the cache reader, an empty message still yields a new instance.
		if (obj == null)
		{
			BravoNor.Engine.Utilities.FunnelPersistence created = new BravoNor.Engine.Utilities.FunnelPersistence();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes UIBehaviorProgressPersistence the same way as FunnelPersistence: exact-type check,
	/// then three varint int32 fields, always emitted, in order 1, 2, 3.
	/// </summary>
	private static void Write(BravoNor.Engine.Utilities.UIBehaviorProgressPersistence obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(BravoNor.Engine.Utilities.UIBehaviorProgressPersistence))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Utilities.UIBehaviorProgressPersistence), obj.GetType());
		}
		int uIBehaviorEntrySource = obj.UIBehaviorEntrySource;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(uIBehaviorEntrySource, dest);
		int uIBehaviorType = obj.UIBehaviorType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(uIBehaviorType, dest);
		int timeSpentSoFarOnCurrentEvent = obj.TimeSpentSoFarOnCurrentEvent;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(timeSpentSoFarOnCurrentEvent, dest);
	}
	/// <summary>
	/// Field 1 fills UIBehaviorEntrySource, 2 fills UIBehaviorType and 3 fills
	/// TimeSpentSoFarOnCurrentEvent; the last occurrence of a field wins and unknown fields are
	/// skipped.
	/// </summary>
	private static BravoNor.Engine.Utilities.UIBehaviorProgressPersistence Read(BravoNor.Engine.Utilities.UIBehaviorProgressPersistence obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (obj == null)
				{
					BravoNor.Engine.Utilities.UIBehaviorProgressPersistence created = new BravoNor.Engine.Utilities.UIBehaviorProgressPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.SkipField();
				break;
			case 1:
			{
				if (obj == null)
				{
					BravoNor.Engine.Utilities.UIBehaviorProgressPersistence created = new BravoNor.Engine.Utilities.UIBehaviorProgressPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int uIBehaviorEntrySource;
				obj.UIBehaviorEntrySource = (uIBehaviorEntrySource = source.ReadInt32());
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BravoNor.Engine.Utilities.UIBehaviorProgressPersistence created = new BravoNor.Engine.Utilities.UIBehaviorProgressPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int uIBehaviorEntrySource;
				obj.UIBehaviorType = (uIBehaviorEntrySource = source.ReadInt32());
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					BravoNor.Engine.Utilities.UIBehaviorProgressPersistence created = new BravoNor.Engine.Utilities.UIBehaviorProgressPersistence();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int uIBehaviorEntrySource;
				obj.TimeSpentSoFarOnCurrentEvent = (uIBehaviorEntrySource = source.ReadInt32());
				break;
			}
			}
		}
		if (obj == null)
		{
			BravoNor.Engine.Utilities.UIBehaviorProgressPersistence created = new BravoNor.Engine.Utilities.UIBehaviorProgressPersistence();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes one pack entry: field 1, IsHero, always goes out as a varint 0 or 1, and field 2, Id,
	/// only when it is non-null. This writer has no exact-type check.
	/// </summary>
	private static void Write(BravoNor.Engine.Data.BoosterPackContents obj, ProtoBuf.ProtoWriter dest)
	{
		bool isHero = obj.IsHero;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(isHero, dest);
		// A null Id is left out of the stream entirely, so reading it back keeps whatever Id the
		// target already had.
		string id = obj.Id;
		if (id != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(id, dest);
		}
	}
	/// <summary>
	/// Fills the passed-in value directly and returns it; unlike the other readers, it has no step
	/// that creates or registers an instance.
	/// </summary>
	private static BravoNor.Engine.Data.BoosterPackContents Read(BravoNor.Engine.Data.BoosterPackContents value, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				source.SkipField();
				break;
			case 1:
			{
				bool isHero;
				value.IsHero = (isHero = source.ReadBoolean());
				break;
			}
			case 2:
			{
				string id;
				// Only a non-null string is assigned, so Id is never overwritten with null here.
				if ((id = source.ReadString()) != null)
				{
					value.Id = id;
				}
				break;
			}
			}
		}
		return value;
	}
	/// <summary>
	/// Writes an UnopenedBoosterPack: PackTypeId as field 1 when non-null, then each Contents
	/// element, in list order, as its own length-delimited field-2 sub-message.
	/// </summary>
	private static void Write(BravoNor.Engine.Data.UnopenedBoosterPack obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(BravoNor.Engine.Data.UnopenedBoosterPack))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.UnopenedBoosterPack), obj.GetType());
		}
		string packTypeId = obj.PackTypeId;
		if (packTypeId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(packTypeId, dest);
		}
		List<BravoNor.Engine.Data.BoosterPackContents> contents = obj.Contents;
		// Contents is the last field, so returning early skips nothing else; a null list and an
		// empty list produce the same bytes.
		if (contents == null)
		{
			return;
		}
		List<BravoNor.Engine.Data.BoosterPackContents> value = contents;
		using (List<BravoNor.Engine.Data.BoosterPackContents>.Enumerator enumerator = value.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				BravoNor.Engine.Data.BoosterPackContents current = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				// WireType.String marks the entry as length-delimited, and EndSubItem fills in the
				// length of whatever the nested Write produced between the two calls.
				SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}
	/// <summary>
	/// Reads an UnopenedBoosterPack, creating it when obj is null: field 1 sets PackTypeId, and
	/// each field-2 sub-message supplies one Contents element.
	/// </summary>
	private static BravoNor.Engine.Data.UnopenedBoosterPack Read(BravoNor.Engine.Data.UnopenedBoosterPack obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (obj == null)
				{
					BravoNor.Engine.Data.UnopenedBoosterPack created = new BravoNor.Engine.Data.UnopenedBoosterPack();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.SkipField();
				break;
			case 1:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.UnopenedBoosterPack created = new BravoNor.Engine.Data.UnopenedBoosterPack();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				string packTypeId;
				if ((packTypeId = source.ReadString()) != null)
				{
					obj.PackTypeId = packTypeId;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.UnopenedBoosterPack created = new BravoNor.Engine.Data.UnopenedBoosterPack();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				// An existing Contents list is appended to, not replaced: a pack already holding 2
				// entries that reads 3 more ends with 5. A new list is stored only when Contents
				// was null.
				List<BravoNor.Engine.Data.BoosterPackContents> contents = obj.Contents;
				List<BravoNor.Engine.Data.BoosterPackContents> list = contents;
				if (contents == null)
				{
					contents = new List<BravoNor.Engine.Data.BoosterPackContents>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<BravoNor.Engine.Data.BoosterPackContents> target = contents;
					// Each element starts from the type's default and is filled by the
					// BoosterPackContents reader.
					BravoNor.Engine.Data.BoosterPackContents empty = default(BravoNor.Engine.Data.BoosterPackContents);
					BravoNor.Engine.Data.BoosterPackContents item = empty;
					SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					BravoNor.Engine.Data.BoosterPackContents readItem = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					target.Add(readItem);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// list becomes null when the items went into the object's existing list, so the
				// assignment is skipped; otherwise it is the new list and gets stored.
				list = ((list == contents) ? null : contents);
				if (list != null)
				{
					obj.Contents = list;
				}
				break;
			}
			}
		}
		if (obj == null)
		{
			BravoNor.Engine.Data.UnopenedBoosterPack created = new BravoNor.Engine.Data.UnopenedBoosterPack();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes a PlayerInventory as fields 1 to 10 in order. The two maps and the pack list go out
	/// as repeated length-delimited entries and are skipped when null, the counters and InstallDate
	/// are always written as varints, and BatchIdentifier only when non-null.
	/// </summary>
	private static void Write(BravoNor.Engine.Data.PlayerInventory obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(BravoNor.Engine.Data.PlayerInventory))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.PlayerInventory), obj.GetType());
		}
		Dictionary<int, int> cards = obj.Cards;
		// One token variable serves every sub-item below; this works because each StartSubItem is
		// closed by its EndSubItem before the next one opens.
		SubItemToken token;
		if (cards != null)
		{
			Dictionary<int, int> dictionary = cards;
			using (Dictionary<int, int>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, int> current = enumerator.Current;
					// Each Cards entry becomes its own field-1 sub-message, written by the
					// key/value-pair overload of Write; dictionary enumeration order decides the
					// order of entries in the stream.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		Dictionary<string, int> heroes = obj.Heroes;
		if (heroes != null)
		{
			Dictionary<string, int> heroDictionary = heroes;
			using (Dictionary<string, int>.Enumerator heroEnumerator = heroDictionary.GetEnumerator())
			{
				while (heroEnumerator.MoveNext())
				{
					KeyValuePair<string, int> hero = heroEnumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(hero, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		List<BravoNor.Engine.Data.UnopenedBoosterPack> unopenedBoosterPacks = obj.UnopenedBoosterPacks;
		if (unopenedBoosterPacks != null)
		{
			List<BravoNor.Engine.Data.UnopenedBoosterPack> packs = unopenedBoosterPacks;
			foreach (BravoNor.Engine.Data.UnopenedBoosterPack pack in packs)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
				BravoNor.Engine.Data.UnopenedBoosterPack value = pack;
				// Here the pack object itself is passed to StartSubItem, whereas the map entries
				// above pass null.
				token = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
				Write(pack, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		// The four currency counters follow as fields 4 to 7, each written even when zero.
		int gemsEarned = obj.GemsEarned;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(gemsEarned, dest);
		int gemsPurchased = obj.GemsPurchased;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(gemsPurchased, dest);
		int silverAcquired = obj.SilverAcquired;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(silverAcquired, dest);
		int silverSpent = obj.SilverSpent;
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(silverSpent, dest);
		// InstallDate is written with WriteInt64, so its full 64-bit range survives as a varint.
		long installDate = obj.InstallDate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt64(installDate, dest);
		string batchIdentifier = obj.BatchIdentifier;
		if (batchIdentifier != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(batchIdentifier, dest);
		}
		int sparks = obj.Sparks;
		ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(sparks, dest);
	}
	/// <summary>
	/// Reads a PlayerInventory, creating and registering it when obj is null. The maps and the pack
	/// list merge into any collections obj already holds, while fields 4 to 8 and 10 overwrite, and
	/// field 9 overwrites only with a non-null string.
	/// </summary>
	private static BravoNor.Engine.Data.PlayerInventory Read(BravoNor.Engine.Data.PlayerInventory obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.SkipField();
				break;
			case 1:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				// Follows the same pattern as the cache map: entries go into an existing Cards
				// dictionary, a duplicate card key throws, and a new dictionary is stored only
				// when Cards was null.
				Dictionary<int, int> cards = obj.Cards;
				Dictionary<int, int> dictionary = cards;
				if (cards == null)
				{
					cards = new Dictionary<int, int>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					Dictionary<int, int> target = cards;
					KeyValuePair<int, int> empty = default(KeyValuePair<int, int>);
					KeyValuePair<int, int> pair = empty;
					SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<int, int> item = Read(pair, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<int, int>>)target).Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				dictionary = ((object)dictionary == cards) ? null : cards;
				if (dictionary != null)
				{
					obj.Cards = dictionary;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				// Heroes follows the same rule: an existing dictionary is filled in place, and a
				// duplicate hero key throws.
				Dictionary<string, int> heroes = obj.Heroes;
				Dictionary<string, int> heroDictionary = heroes;
				if (heroes == null)
				{
					heroes = new Dictionary<string, int>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					Dictionary<string, int> target = heroes;
					KeyValuePair<string, int> empty = default(KeyValuePair<string, int>);
					KeyValuePair<string, int> pair = empty;
					SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<string, int> item = Read(pair, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, int>>)target).Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				heroDictionary = ((object)heroDictionary == heroes) ? null : heroes;
				if (heroDictionary != null)
				{
					obj.Heroes = heroDictionary;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				// The pack list merges like Contents: it is appended to when present and replaced
				// only when null.
				List<BravoNor.Engine.Data.UnopenedBoosterPack> unopenedBoosterPacks = obj.UnopenedBoosterPacks;
				List<BravoNor.Engine.Data.UnopenedBoosterPack> list = unopenedBoosterPacks;
				if (unopenedBoosterPacks == null)
				{
					unopenedBoosterPacks = new List<BravoNor.Engine.Data.UnopenedBoosterPack>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<BravoNor.Engine.Data.UnopenedBoosterPack> target = unopenedBoosterPacks;
					SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Passing null makes the pack reader create a new UnopenedBoosterPack for each
					// entry.
					BravoNor.Engine.Data.UnopenedBoosterPack pack = Read((BravoNor.Engine.Data.UnopenedBoosterPack)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					target.Add(pack);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				list = ((list == unopenedBoosterPacks) ? null : unopenedBoosterPacks);
				if (list != null)
				{
					obj.UnopenedBoosterPacks = list;
				}
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int fieldNumber;
				obj.GemsEarned = (fieldNumber = source.ReadInt32());
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int fieldNumber;
				obj.GemsPurchased = (fieldNumber = source.ReadInt32());
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int fieldNumber;
				obj.SilverAcquired = (fieldNumber = source.ReadInt32());
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int fieldNumber;
				obj.SilverSpent = (fieldNumber = source.ReadInt32());
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				long installDate = (obj.InstallDate = source.ReadInt64());
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				string batchIdentifier;
				// A non-null string replaces BatchIdentifier, and the last occurrence in the
				// stream wins.
				if ((batchIdentifier = source.ReadString()) != null)
				{
					obj.BatchIdentifier = batchIdentifier;
				}
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int fieldNumber;
				obj.Sparks = (fieldNumber = source.ReadInt32());
				break;
			}
			}
		}
		if (obj == null)
		{
			BravoNor.Engine.Data.PlayerInventory created = new BravoNor.Engine.Data.PlayerInventory();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes a User: LegacyProperty_Id as field 1 when non-null, the install DateTime as field 2
	/// always, TagCounters and NamedDates as repeated entries in fields 3 and 4 when non-null, and
	/// BatchIdentifier as field 5 when non-null.
	/// </summary>
	private static void Write(BravoNor.Engine.Data.User obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(BravoNor.Engine.Data.User))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Data.User), obj.GetType());
		}
		string legacyProperty_Id = obj.LegacyProperty_Id;
		if (legacyProperty_Id != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(legacyProperty_Id, dest);
		}
		DateTime legacyProperty_InstallDateTime = obj.LegacyProperty_InstallDateTime;
		// The DateTime is length-delimited because BclHelpers.WriteDateTime encodes it as a nested
		// message rather than a single varint; it is written even when it holds DateTime's default
		// value.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
		ProtoBuf.BclHelpers.WriteDateTime(legacyProperty_InstallDateTime, dest);
		Dictionary<string, int> tagCounters = obj.TagCounters;
		SubItemToken token;
		if (tagCounters != null)
		{
			Dictionary<string, int> dictionary = tagCounters;
			using (Dictionary<string, int>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, int> current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
					// Each TagCounters entry is a string key with an int count, written as its own
					// field-3 sub-message by the pair overload.
					token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		// Each NamedDates entry pairs a string key with an inner string-to-long dictionary, which
		// the pair overload of Write for that type handles; a null outer map writes nothing for
		// field 4.
		Dictionary<string, Dictionary<string, long>> namedDates = obj.NamedDates;
		if (namedDates != null)
		{
			Dictionary<string, Dictionary<string, long>> namedDateDictionary = namedDates;
			using (Dictionary<string, Dictionary<string, long>>.Enumerator namedDateEnumerator = namedDateDictionary.GetEnumerator())
			{
				while (namedDateEnumerator.MoveNext())
				{
					KeyValuePair<string, Dictionary<string, long>> namedDate = namedDateEnumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
					token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(namedDate, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		// Field 5 is the last one written, and a null BatchIdentifier leaves it out.
		string batchIdentifier = obj.BatchIdentifier;
		if (batchIdentifier != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(batchIdentifier, dest);
		}
	}
}
