/*
 * Serializes and deserializes key/value pairs and several enums with protobuf-net's low-level
 * ProtoReader and ProtoWriter, laying each pair out as a small message whose field 1 is the key
 * and field 2 the value. Writers emit field headers directly, and wrap nested pairs and each list
 * or dictionary element in a length-prefixed sub-item. Pair readers loop over field headers until
 * none are left, skip unknown fields, and rebuild the pair from whatever arrived, falling back to
 * the pair passed in. Nested readers are called between StartSubItem and EndSubItem, matching how
 * the writers framed them. Enum values map to fixed wire numbers through explicit switches, and
 * the final method looks up an integer key for a Type.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Rebuilds a string key paired with a string-to-long dictionary. The incoming pair supplies
	/// the defaults: if field 1 never arrives the old key is kept, and if field 2 never arrives the
	/// old dictionary reference, possibly null, is returned unchanged.
	/// </summary>
	static System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>> Read(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>> value, ProtoBuf.ProtoReader source)
	{
		var key = value.Key;
		var pos = value.Value;
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
		// loop; fields may arrive in any order, and a repeated field 1 simply overwrites the key.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					// A null string from the reader keeps the previous key rather than clearing
					// it.
					key = source.ReadString() ?? key;
					break;
				case 2:
					// An existing dictionary is filled in place, so entries already in it survive
					// and new ones are added alongside them.
					var tmp1 = pos ?? new System.Collections.Generic.Dictionary<string, long>();
					// The field number is remembered so the do/while keeps consuming entries only
					// while the next header has the same number. For wire order 2, 2, 1, 2, the
					// first two entries are read here and the key next. The last entry is read by
					// a later pass of the outer loop into the same dictionary, because pos already
					// points to it.
					var tmp2 = source.FieldNumber;
					do
					{
						var tmp3 = ProtoBuf.ProtoReader.StartSubItem(source);
						// Each entry is its own sub-message, decoded by the string/long pair
						// reader further down, starting from an empty pair.
						var tmp4 = Read(default(System.Collections.Generic.KeyValuePair<string, long>), source);
						// After the sub-item closes, the entry is added through ICollection.Add,
						// which throws on a key already present, so a stream repeating a key fails
						// instead of overwriting. An entry whose field 1 was absent keeps a null
						// key, which the dictionary also rejects.
						ProtoBuf.ProtoReader.EndSubItem(tmp3, source);
						((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, long>>)tmp1).Add(tmp4);
					}
					while (source.TryReadFieldHeader(tmp2));
					pos = tmp1;
					break;
				default:
					source.SkipField();
					break;
			}
		}
		// KeyValuePair is immutable and the parameter is a copy, so the caller must use the
		// returned pair.
		value = new System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>>(key, pos);
		return value;
	}
	/// <summary>
	/// Writes a string-keyed timestamp pair. A null key is omitted, so a reader starting from
	/// default gets a null key back; the timestamp is always written, even for default(DateTime).
	/// </summary>
	static void Write(System.Collections.Generic.KeyValuePair<string, System.DateTime> value, ProtoBuf.ProtoWriter dest)
	{
		var tmp1 = value.Key;
		if (tmp1 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
		}
		var tmp2 = value.Value;
		// BclHelpers writes the DateTime as a nested message, which is why the header uses the
		// String wire type and the reader decodes field 2 with ReadDateTime.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
		ProtoBuf.BclHelpers.WriteDateTime(tmp2, dest);
	}
	/// <summary>
	/// Reads the pair written above; a missing timestamp keeps the incoming value.
	/// </summary>
	static System.Collections.Generic.KeyValuePair<string, System.DateTime> Read(System.Collections.Generic.KeyValuePair<string, System.DateTime> value, ProtoBuf.ProtoReader source)
	{
		var key = value.Key;
		var pos = value.Value;
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					key = source.ReadString() ?? key;
					break;
				case 2:
					// A later field 2 replaces an earlier one, so only the last timestamp in the
					// message counts.
					pos = ProtoBuf.BclHelpers.ReadDateTime(source);
					break;
				default:
					source.SkipField();
					break;
			}
		}
		value = new System.Collections.Generic.KeyValuePair<string, System.DateTime>(key, pos);
		return value;
	}
	/// <summary>
	/// Writes a faction paired with a nested string pair. The faction is always emitted because an
	/// enum has no null, and the nested pair is always framed as a field 2 sub-item.
	/// </summary>
	static void Write(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> value, ProtoBuf.ProtoWriter dest)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		var tmp0 = value.Key;
		// Faction keys go on the wire as 0 = Plants, 1 = Zombies, 2 = All; this mapping must
		// match the Read overload, and a value outside these three throws instead of writing a
		// number the reader would reject.
		switch (tmp0)
		{
			case BravoNor.Engine.FactionType.Plants: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
			case BravoNor.Engine.FactionType.Zombies: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
			case BravoNor.Engine.FactionType.All: ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp0); break;
		}
		var tmp1 = value.Value;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
		// The token from StartSubItem must be handed back to EndSubItem after the nested write, so
		// the length prefix covers exactly the nested pair's bytes.
		var tmp2 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
		Write(tmp1, dest);
		ProtoBuf.ProtoWriter.EndSubItem(tmp2, dest);
	}
	/// <summary>
	/// Reads the faction pair written above. If field 1 is absent the incoming key is kept, since
	/// tmp3 is only copied into key when that field is seen.
	/// </summary>
	static System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> Read(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>> value, ProtoBuf.ProtoReader source)
	{
		BravoNor.Engine.FactionType tmp3 = default;
		var key = value.Key;
		var pos = value.Value;
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					// Wire value 0 becomes Plants, 1 Zombies, 2 All; any other number throws,
					// so a new faction must be added to both this switch and the writer's switch
					// in the same change.
					var tmp1 = source.ReadInt32();
					switch (tmp1)
					{
						case 0: tmp3 = BravoNor.Engine.FactionType.Plants; break;
						case 1: tmp3 = BravoNor.Engine.FactionType.Zombies; break;
						case 2: tmp3 = BravoNor.Engine.FactionType.All; break;
						default: source.ThrowEnumException(typeof(BravoNor.Engine.FactionType), tmp1); break;
					}
					key = tmp3;
					break;
				case 2:
					// The current nested pair is passed in as the starting value rather than a
					// default, and the result replaces pos. The token from StartSubItem must reach
					// EndSubItem so reading resumes right after the sub-message.
					var tmp4 = pos;
					var tmp5 = ProtoBuf.ProtoReader.StartSubItem(source);
					pos = Read(tmp4, source);
					ProtoBuf.ProtoReader.EndSubItem(tmp5, source);
					break;
				default:
					source.SkipField();
					break;
			}
		}
		value = new System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>>(key, pos);
		return value;
	}
	/// <summary>
	/// Writes the mode as field 1 of its own message. A value matching none of the four named
	/// members, such as a cast from an arbitrary number, goes to ThrowEnumException instead of
	/// being written.
	/// </summary>
	static void Write(BravoNor.Engine.PvpMode value, ProtoBuf.ProtoWriter dest)
	{
		// Modes are numbered 0 = None, 1 = Casual, 2 = Ranked, 3 = Challenge; these
		// numbers are the stored format, so they must not be reordered even if the enum
		// declaration changes.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch (value)
		{
			case BravoNor.Engine.PvpMode.None: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
			case BravoNor.Engine.PvpMode.Casual: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
			case BravoNor.Engine.PvpMode.Ranked: ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
			case BravoNor.Engine.PvpMode.Challenge: ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}
	/// <summary>
	/// Unlike the writer, this reads no field header, so the caller must already be positioned on
	/// the value; the incoming value argument is ignored. For example, wire number 2 returns
	/// Ranked, and 4 reaches ThrowEnumException.
	/// </summary>
	static BravoNor.Engine.PvpMode Read(BravoNor.Engine.PvpMode value, ProtoBuf.ProtoReader source)
	{
		var tmp0 = source.ReadInt32();
		switch (tmp0)
		{
			case 0: return BravoNor.Engine.PvpMode.None;
			case 1: return BravoNor.Engine.PvpMode.Casual;
			case 2: return BravoNor.Engine.PvpMode.Ranked;
			case 3: return BravoNor.Engine.PvpMode.Challenge;
		}
		source.ThrowEnumException(typeof(BravoNor.Engine.PvpMode), tmp0);
		return default;
	}
	/// <summary>
	/// Writes a faction with a list of string pairs: the faction is always field 1, and each list
	/// entry is its own repeated field 2 sub-item. A null list and an empty list both produce no
	/// field 2, so the reader cannot tell them apart and keeps whatever list it started with.
	/// </summary>
	static void Write(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> value, ProtoBuf.ProtoWriter dest)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		var tmp0 = value.Key;
		switch (tmp0)
		{
			case BravoNor.Engine.FactionType.Plants: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
			case BravoNor.Engine.FactionType.Zombies: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
			case BravoNor.Engine.FactionType.All: ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp0); break;
		}
		var tmp1 = value.Value;
		if (tmp1 != null)
		{
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> tmp2 = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>)tmp1;
			// The list's struct enumerator throws InvalidOperationException if the list changes
			// during the write, and the finally disposes it either way.
			System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>.Enumerator en = tmp2.GetEnumerator();
			try
			{
				while (en.MoveNext())
				{
					var tmp3 = en.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// Each pair is framed separately so the reader can recover element boundaries;
					// entries go out in list order and the reader appends them in that same order.
					var tmp4 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(tmp3, dest);
					ProtoBuf.ProtoWriter.EndSubItem(tmp4, dest);
				}
			}
			finally
			{
				en.Dispose();
			}
		}
	}
	/// <summary>
	/// Reads the faction/list pair. Field 2 entries are appended to the incoming list when one is
	/// given, otherwise to a new list, so a populated starting pair is extended rather than
	/// replaced.
	/// </summary>
	static System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> Read(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> value, ProtoBuf.ProtoReader source)
	{
		BravoNor.Engine.FactionType tmp7 = default;
		var key = value.Key;
		var pos = value.Value;
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					var tmp5 = source.ReadInt32();
					switch (tmp5)
					{
						case 0: tmp7 = BravoNor.Engine.FactionType.Plants; break;
						case 1: tmp7 = BravoNor.Engine.FactionType.Zombies; break;
						case 2: tmp7 = BravoNor.Engine.FactionType.All; break;
						default: source.ThrowEnumException(typeof(BravoNor.Engine.FactionType), tmp5); break;
					}
					key = tmp7;
					break;
				case 2:
					var tmp8 = pos ?? new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
					// As in the dictionary reader, consecutive field 2 entries are drained here,
					// and scattered later ones are appended to the same list through pos. A list
					// accepts duplicates, so repeated pairs are all kept.
					var tmp9 = source.FieldNumber;
					do
					{
						var tmp10 = ProtoBuf.ProtoReader.StartSubItem(source);
						// Each element starts from default(KeyValuePair<string, string>), whose
						// key and value are both null.
						var tmp11 = Read(default(System.Collections.Generic.KeyValuePair<string, string>), source);
						ProtoBuf.ProtoReader.EndSubItem(tmp10, source);
						tmp8.Add(tmp11);
					}
					while (source.TryReadFieldHeader(tmp9));
					pos = tmp8;
					break;
				default:
					source.SkipField();
					break;
			}
		}
		value = new System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>(key, pos);
		return value;
	}
	/// <summary>
	/// Writes a data level as field 1; only the two named members are accepted, and any other value
	/// goes to ThrowEnumException.
	/// </summary>
	static void Write(BravoNor.Engine.Data.PlayerDataLevel value, ProtoBuf.ProtoWriter dest)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch (value)
		{
			// Data levels are stored as 0 = None and 1 = WorldWide.
			case BravoNor.Engine.Data.PlayerDataLevel.None: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
			case BravoNor.Engine.Data.PlayerDataLevel.WorldWide: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}
	/// <summary>
	/// Reads the bare number with no header and ignores the incoming value: 1 gives WorldWide, 0
	/// gives None, and anything else, such as 2, reaches ThrowEnumException.
	/// </summary>
	static BravoNor.Engine.Data.PlayerDataLevel Read(BravoNor.Engine.Data.PlayerDataLevel value, ProtoBuf.ProtoReader source)
	{
		var tmp0 = source.ReadInt32();
		switch (tmp0)
		{
			case 0: return BravoNor.Engine.Data.PlayerDataLevel.None;
			case 1: return BravoNor.Engine.Data.PlayerDataLevel.WorldWide;
		}
		source.ThrowEnumException(typeof(BravoNor.Engine.Data.PlayerDataLevel), tmp0);
		return default;
	}
	/// <summary>
	/// Writes a string key with a list of deck lists, each element as a repeated field 2 sub-item.
	/// A null key or null list writes nothing for that field.
	/// </summary>
	static void Write(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> value, ProtoBuf.ProtoWriter dest)
	{
		var tmp0 = value.Key;
		if (tmp0 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
		}
		var tmp1 = value.Value;
		if (tmp1 != null)
		{
			System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList> tmp2 = (System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>)tmp1;
			System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>.Enumerator en = tmp2.GetEnumerator();
			try
			{
				while (en.MoveNext())
				{
					var tmp3 = en.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// Here the element itself is handed to StartSubItem, where the struct-pair
					// writers above pass null.
					var tmp4 = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
					Write(tmp3, dest);
					ProtoBuf.ProtoWriter.EndSubItem(tmp4, dest);
				}
			}
			finally
			{
				en.Dispose();
			}
		}
	}
	/// <summary>
	/// Reads the string/deck-list pair. Field 2 entries are appended to the incoming list or to a
	/// new one, so existing decks are kept and new ones follow them.
	/// </summary>
	static System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> Read(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> value, ProtoBuf.ProtoReader source)
	{
		var key = value.Key;
		var pos = value.Value;
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					key = source.ReadString() ?? key;
					break;
				case 2:
					var tmp1 = pos ?? new System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>();
					var tmp2 = source.FieldNumber;
					do
					{
						var tmp3 = ProtoBuf.ProtoReader.StartSubItem(source);
						// Each deck list is read starting from null rather than from an existing
						// entry, so decoded elements are always appended and never merged into
						// decks the list already holds.
						var tmp4 = Read((BravoNor.Engine.Data.CustomDeckList)null, source);
						ProtoBuf.ProtoReader.EndSubItem(tmp3, source);
						tmp1.Add(tmp4);
					}
					while (source.TryReadFieldHeader(tmp2));
					pos = tmp1;
					break;
				default:
					source.SkipField();
					break;
			}
		}
		value = new System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>(key, pos);
		return value;
	}
	/// <summary>
	/// Writes a quest state as field 1; a value matching none of the five named members goes to
	/// ThrowEnumException.
	/// </summary>
	static void Write(BravoNor.Engine.Data.QuestProgression.ProgressionState value, ProtoBuf.ProtoWriter dest)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch (value)
		{
			// Quest states are stored as 0 = New, 1 = InProgress, 2 = PendingTurnIn, 3 = Complete, 4 =
			// Progressed; Progressed is a real stored value, not a fallback for unknown input, so
			// unknown numbers still throw.
			case BravoNor.Engine.Data.QuestProgression.ProgressionState.New: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
			case BravoNor.Engine.Data.QuestProgression.ProgressionState.InProgress: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
			case BravoNor.Engine.Data.QuestProgression.ProgressionState.PendingTurnIn: ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
			case BravoNor.Engine.Data.QuestProgression.ProgressionState.Complete: ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
			case BravoNor.Engine.Data.QuestProgression.ProgressionState.Progressed: ProtoBuf.ProtoWriter.WriteInt32((int)4, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}
	/// <summary>
	/// Reads the bare state number with no header and ignores the incoming value; for example, 2
	/// gives PendingTurnIn and 5 reaches ThrowEnumException.
	/// </summary>
	static BravoNor.Engine.Data.QuestProgression.ProgressionState Read(BravoNor.Engine.Data.QuestProgression.ProgressionState value, ProtoBuf.ProtoReader source)
	{
		var tmp0 = source.ReadInt32();
		switch (tmp0)
		{
			case 0: return BravoNor.Engine.Data.QuestProgression.ProgressionState.New;
			case 1: return BravoNor.Engine.Data.QuestProgression.ProgressionState.InProgress;
			case 2: return BravoNor.Engine.Data.QuestProgression.ProgressionState.PendingTurnIn;
			case 3: return BravoNor.Engine.Data.QuestProgression.ProgressionState.Complete;
			case 4: return BravoNor.Engine.Data.QuestProgression.ProgressionState.Progressed;
		}
		source.ThrowEnumException(typeof(BravoNor.Engine.Data.QuestProgression.ProgressionState), tmp0);
		return default;
	}
	/// <summary>
	/// Any value matching none of the thirteen named members goes to ThrowEnumException rather than
	/// being written.
	/// </summary>
	static void Write(BravoNor.Engine.Dtos.PlayType value, ProtoBuf.ProtoWriter dest)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch (value)
		{
			// Request types are numbered 0 to 12 in declaration order, from None = 0 to
			// HorribleFailure = 12; a new type must take the next free number so existing
			// messages keep decoding.
			case BravoNor.Engine.Dtos.PlayType.None: ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
			case BravoNor.Engine.Dtos.PlayType.EndTurn: ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
			case BravoNor.Engine.Dtos.PlayType.PlayCard: ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
			case BravoNor.Engine.Dtos.PlayType.Mulligan: ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
			case BravoNor.Engine.Dtos.PlayType.EndMulligan: ProtoBuf.ProtoWriter.WriteInt32((int)4, dest); break;
			case BravoNor.Engine.Dtos.PlayType.SelectTarget: ProtoBuf.ProtoWriter.WriteInt32((int)5, dest); break;
			case BravoNor.Engine.Dtos.PlayType.SelectRandomTarget: ProtoBuf.ProtoWriter.WriteInt32((int)6, dest); break;
			case BravoNor.Engine.Dtos.PlayType.Concede: ProtoBuf.ProtoWriter.WriteInt32((int)7, dest); break;
			case BravoNor.Engine.Dtos.PlayType.StartGame: ProtoBuf.ProtoWriter.WriteInt32((int)8, dest); break;
			case BravoNor.Engine.Dtos.PlayType.ForceEndTurn: ProtoBuf.ProtoWriter.WriteInt32((int)9, dest); break;
			case BravoNor.Engine.Dtos.PlayType.KeepSuperBlock: ProtoBuf.ProtoWriter.WriteInt32((int)10, dest); break;
			case BravoNor.Engine.Dtos.PlayType.PlaySuperBlock: ProtoBuf.ProtoWriter.WriteInt32((int)11, dest); break;
			case BravoNor.Engine.Dtos.PlayType.HorribleFailure: ProtoBuf.ProtoWriter.WriteInt32((int)12, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
		}
	}
	/// <summary>
	/// Reads a bare play-type number with no header and ignores the incoming value. For example, 9
	/// returns ForceEndTurn and 13 reaches ThrowEnumException, so this switch and the writer's must
	/// be extended together.
	/// </summary>
	static BravoNor.Engine.Dtos.PlayType Read(BravoNor.Engine.Dtos.PlayType value, ProtoBuf.ProtoReader source)
	{
		var tmp0 = source.ReadInt32();
		switch (tmp0)
		{
			case 0: return BravoNor.Engine.Dtos.PlayType.None;
			case 1: return BravoNor.Engine.Dtos.PlayType.EndTurn;
			case 2: return BravoNor.Engine.Dtos.PlayType.PlayCard;
			case 3: return BravoNor.Engine.Dtos.PlayType.Mulligan;
			case 4: return BravoNor.Engine.Dtos.PlayType.EndMulligan;
			case 5: return BravoNor.Engine.Dtos.PlayType.SelectTarget;
			case 6: return BravoNor.Engine.Dtos.PlayType.SelectRandomTarget;
			case 7: return BravoNor.Engine.Dtos.PlayType.Concede;
			case 8: return BravoNor.Engine.Dtos.PlayType.StartGame;
			case 9: return BravoNor.Engine.Dtos.PlayType.ForceEndTurn;
			case 10: return BravoNor.Engine.Dtos.PlayType.KeepSuperBlock;
			case 11: return BravoNor.Engine.Dtos.PlayType.PlaySuperBlock;
			case 12: return BravoNor.Engine.Dtos.PlayType.HorribleFailure;
		}
		source.ThrowEnumException(typeof(BravoNor.Engine.Dtos.PlayType), tmp0);
		return default;
	}
	/// <summary>
	/// Writes a string key with an int-to-int dictionary, each entry as a repeated field 2 sub-item
	/// in the dictionary's enumeration order. A null key or null dictionary omits that field, and
	/// an empty dictionary writes no entries.
	/// </summary>
	static void Write(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>> value, ProtoBuf.ProtoWriter dest)
	{
		var tmp0 = value.Key;
		if (tmp0 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
		}
		var tmp1 = value.Value;
		if (tmp1 != null)
		{
			System.Collections.Generic.Dictionary<int, int> tmp2 = (System.Collections.Generic.Dictionary<int, int>)tmp1;
			// The dictionary enumerator throws if the dictionary is modified while entries are
			// being written.
			System.Collections.Generic.Dictionary<int, int>.Enumerator en = tmp2.GetEnumerator();
			try
			{
				while (en.MoveNext())
				{
					var tmp3 = en.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					var tmp4 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(tmp3, dest);
					ProtoBuf.ProtoWriter.EndSubItem(tmp4, dest);
				}
			}
			finally
			{
				en.Dispose();
			}
		}
	}
	/// <summary>
	/// Reads the string/int-dictionary pair the same way as the string/long-dictionary reader at
	/// the top, filling the incoming dictionary when there is one.
	/// </summary>
	static System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>> Read(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>> value, ProtoBuf.ProtoReader source)
	{
		var key = value.Key;
		var pos = value.Value;
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					key = source.ReadString() ?? key;
					break;
				case 2:
					var tmp1 = pos ?? new System.Collections.Generic.Dictionary<int, int>();
					var tmp2 = source.FieldNumber;
					do
					{
						var tmp3 = ProtoBuf.ProtoReader.StartSubItem(source);
						var tmp4 = Read(default(System.Collections.Generic.KeyValuePair<int, int>), source);
						// Entries are added through ICollection.Add, so a key already in the
						// dictionary, whether from the incoming value or earlier in the stream,
						// throws instead of being overwritten.
						ProtoBuf.ProtoReader.EndSubItem(tmp3, source);
						((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, int>>)tmp1).Add(tmp4);
					}
					while (source.TryReadFieldHeader(tmp2));
					pos = tmp1;
					break;
				default:
					source.SkipField();
					break;
			}
		}
		value = new System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>>(key, pos);
		return value;
	}
	/// <summary>
	/// Writes a string/long pair; the key is omitted when null, while the long is always written,
	/// zero included.
	/// </summary>
	static void Write(System.Collections.Generic.KeyValuePair<string, long> value, ProtoBuf.ProtoWriter dest)
	{
		var tmp0 = value.Key;
		if (tmp0 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
		}
		var tmp1 = value.Value;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		// WriteInt64 with the Variant wire type uses plain varint encoding, so a negative value
		// such as -1 takes the full ten bytes instead of being zigzag-encoded.
		ProtoBuf.ProtoWriter.WriteInt64((long)tmp1, dest);
	}
	/// <summary>
	/// Reads a string/long pair; a missing field 2 keeps the incoming long, and a later field 2
	/// replaces an earlier one. The string/long-dictionary reader at the top calls this with an
	/// empty pair, so an entry without field 1 comes back with a null key.
	/// </summary>
	static System.Collections.Generic.KeyValuePair<string, long> Read(System.Collections.Generic.KeyValuePair<string, long> value, ProtoBuf.ProtoReader source)
	{
		var key = value.Key;
		long pos = value.Value;
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					key = source.ReadString() ?? key;
					break;
				case 2:
					pos = source.ReadInt64();
					break;
				default:
					source.SkipField();
					break;
			}
		}
		value = new System.Collections.Generic.KeyValuePair<string, long>(key, pos);
		return value;
	}
	/// <summary>
	/// Returns the integer key stored for the type in knownTypes, or -1 when the type has no entry.
	/// </summary>
	protected override int GetKeyImpl(System.Type type)
	{
		return knownTypes.TryGetValue(type, out var key) ? key : -1;
	}
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
