/*
 * Hand-written protobuf-net serializers for the modifier, counter-group, super-block table,
 * progression and hash-cache types, kept as a partial of a TypeModel. Each Write method first
 * rejects subclasses. It then emits the fields in a fixed numbered order, wrapping nested objects
 * and dictionary pairs in StartSubItem/EndSubItem so each gets a length prefix. Each Read method
 * loops over field headers until ReadFieldHeader returns 0, creates and registers the target with
 * NoteObject on first need, and skips unknown field numbers. Readers rebuild collections with a
 * shared append-then-copy pattern and hand nested messages to the matching Read overload, so field
 * numbers must match between each Write/Read pair.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Effects;
using System;
using System.Collections.Generic;

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// Reads field 1 into IsPersistent and field 2 into Durations, merging into a when it is
	/// non-null; fields may arrive in any order and repeat, with a later IsPersistent overwriting
	/// an earlier one.
	/// </summary>
	private static ModifiableCounterGroup Read(ModifiableCounterGroup a, ProtoReader b)
	{
		// Declared outside the loop so both the packed and unpacked branches reuse it; it is
		// always assigned before being added unless ThrowEnumException returns.
		EffectDuration effectDuration = default(EffectDuration);
		int num;
		// ReadFieldHeader yields 0 at the end of the stream or current sub-item, which ends the
		// loop.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// Unknown field: the object is still created so the caller never gets null,
					// and SkipField consumes the payload so the next header is read from the right
					// position.
					if (a == null)
					{
						ModifiableCounterGroup modifiableCounterGroup = (a = new ModifiableCounterGroup());
						ProtoReader.NoteObject(modifiableCounterGroup, b);
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					ModifiableCounterGroup modifiableCounterGroup = (a = new ModifiableCounterGroup());
					ProtoReader.NoteObject(modifiableCounterGroup, b);
				}
				// If Durations already exists, decoded values are appended straight to it. Only
				// when it is null is a separate list built.
				List<EffectDuration> list = a.Durations;
				List<EffectDuration> list2 = list;
				if (list == null)
				{
					list = new List<EffectDuration>();
				}
				// A non-length-delimited header means unpacked encoding, where every element
				// carries its own field-2 header. For example, durations [Permanent, EndOfTurn]
				// arrive as two headers with values 0 and 1.
				if (b.WireType != WireType.String)
				{
					int field = b.FieldNumber;
					// TryReadFieldHeader consumes the next header only when it is this same field
					// number, so a run of repeated elements is gathered in one pass and any other
					// field falls back to the outer loop.
					do
					{
						List<EffectDuration> list3 = list;
						int value = b.ReadInt32();
						// Wire value 0 maps to Permanent and 1 to EndOfTurn; any other number throws
						// rather than storing an undefined enum value, so these numbers must not
						// change once data exists.
						switch (value)
						{
						case 0:
							effectDuration = EffectDuration.Permanent;
							break;
						case 1:
							effectDuration = EffectDuration.EndOfTurn;
							break;
						default:
							b.ThrowEnumException(typeof(EffectDuration), value);
							break;
						}
						list3.Add(effectDuration);
					}
					while (b.TryReadFieldHeader(field));
				}
				else
				{
					// Packed encoding: one length-delimited block holding consecutive varints.
					// HasSubValue stays true while bytes remain inside the block.
					SubItemToken subItemToken = ProtoReader.StartSubItem(b);
					while (ProtoReader.HasSubValue(WireType.Variant, b))
					{
						List<EffectDuration> list4 = list;
						int value = b.ReadInt32();
						switch (value)
						{
						case 0:
							effectDuration = EffectDuration.Permanent;
							break;
						case 1:
							effectDuration = EffectDuration.EndOfTurn;
							break;
						default:
							b.ThrowEnumException(typeof(EffectDuration), value);
							break;
						}
						list4.Add(effectDuration);
					}
					ProtoReader.EndSubItem(subItemToken, b);
				}
				// list2 becomes null when items went directly into the existing Durations list, so
				// the copy below runs only for a freshly built list.
				list2 = (list2 == list) ? null : list;
				if (list2 != null)
				{
					a.Durations.Clear();
					a.Durations.AddRange(list2);
				}
				continue;
			}
			if (a == null)
			{
				ModifiableCounterGroup modifiableCounterGroup = (a = new ModifiableCounterGroup());
				ProtoReader.NoteObject(modifiableCounterGroup, b);
			}
			// Field 1 is the persistence flag; a missing field leaves whatever IsPersistent the
			// object already had.
			bool isPersistent = b.ReadBoolean();
			a.IsPersistent = isPersistent;
		}
		if (a == null)
		{
			ModifiableCounterGroup modifiableCounterGroup = (a = new ModifiableCounterGroup());
			ProtoReader.NoteObject(modifiableCounterGroup, b);
		}
		return a;
	}

	/// <summary>
	/// Writes OriginalAmount (1), AdditiveAmount (2), Duration (3), GroupId (4) and ActivationTime
	/// (5). Every field except GroupId is emitted even when zero or default.
	/// </summary>
	private static void Write(IntModifier a, ProtoWriter b)
	{
		// Exact type check: a derived instance would lose its extra members here, so it throws
		// instead.
		if (a.GetType() != typeof(IntModifier))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(IntModifier), a.GetType());
		}
		int originalAmount = a.OriginalAmount;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(originalAmount, b);
		int additiveAmount = a.AdditiveAmount;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(additiveAmount, b);
		EffectDuration duration = a.Duration;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
		// Duration uses the same 0/1 numbering the counter-group and modifier readers accept; an
		// undefined enum value throws after fields 1 and 2 are already written.
		switch (duration)
		{
		case EffectDuration.Permanent:
			ProtoWriter.WriteInt32(0, b);
			break;
		case EffectDuration.EndOfTurn:
			ProtoWriter.WriteInt32(1, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, duration);
			break;
		}
		string groupId = a.GroupId;
		// A null GroupId writes no field 4, so on reading GroupId keeps whatever the new or
		// passed-in instance holds.
		if (groupId != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(groupId, b);
		}
		ActivationTime activationTime = a.ActivationTime;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
		// ActivationTime uses 0 for Immediate and 1 for NextTurn; other values throw
		// mid-write, after earlier fields are already emitted.
		switch (activationTime)
		{
		case ActivationTime.Immediate:
			ProtoWriter.WriteInt32(0, b);
			break;
		case ActivationTime.NextTurn:
			ProtoWriter.WriteInt32(1, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, activationTime);
			break;
		}
	}

	/// <summary>
	/// Dispatches on field numbers 1 to 5 through a nested if-chain, mirroring the writer's
	/// numbering. When called with null from a list reader, each call yields a fresh IntModifier.
	/// </summary>
	private static IntModifier Read(IntModifier a, ProtoReader b)
	{
		// Kept outside the loop like the counter-group reader; each value is assigned before being
		// stored unless ThrowEnumException returns.
		EffectDuration effectDuration = default(EffectDuration);
		ActivationTime activationTime = default(ActivationTime);
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								// Numbers outside 1 to 5 are skipped, so data with extra fields
								// still loads into the known ones.
								if (a == null)
								{
									IntModifier intModifier = (a = new IntModifier());
									ProtoReader.NoteObject(intModifier, b);
								}
								b.SkipField();
								continue;
							}
							if (a == null)
							{
								IntModifier intModifier = (a = new IntModifier());
								ProtoReader.NoteObject(intModifier, b);
							}
							// Field 5: 0 means Immediate and 1 means NextTurn, matching the
							// writer; other values throw.
							int value = b.ReadInt32();
							switch (value)
							{
							case 0:
								activationTime = ActivationTime.Immediate;
								break;
							case 1:
								activationTime = ActivationTime.NextTurn;
								break;
							default:
								b.ThrowEnumException(typeof(ActivationTime), value);
								break;
							}
							a.ActivationTime = activationTime;
						}
						else
						{
							if (a == null)
							{
								IntModifier intModifier = (a = new IntModifier());
								ProtoReader.NoteObject(intModifier, b);
							}
							// Field 4: a null string does not overwrite an existing GroupId.
							string text = b.ReadString();
							if (text != null)
							{
								a.GroupId = text;
							}
						}
					}
					else
					{
						if (a == null)
						{
							IntModifier intModifier = (a = new IntModifier());
							ProtoReader.NoteObject(intModifier, b);
						}
						// Field 3 uses the same Permanent/EndOfTurn mapping as the writer.
						int value = b.ReadInt32();
						switch (value)
						{
						case 0:
							effectDuration = EffectDuration.Permanent;
							break;
						case 1:
							effectDuration = EffectDuration.EndOfTurn;
							break;
						default:
							b.ThrowEnumException(typeof(EffectDuration), value);
							break;
						}
						a.Duration = effectDuration;
					}
				}
				else
				{
					if (a == null)
					{
						IntModifier intModifier = (a = new IntModifier());
						ProtoReader.NoteObject(intModifier, b);
					}
					int additiveAmount = b.ReadInt32();
					a.AdditiveAmount = additiveAmount;
				}
			}
			else
			{
				if (a == null)
				{
					IntModifier intModifier = (a = new IntModifier());
					ProtoReader.NoteObject(intModifier, b);
				}
				int originalAmount = b.ReadInt32();
				a.OriginalAmount = originalAmount;
			}
		}
		if (a == null)
		{
			IntModifier intModifier = (a = new IntModifier());
			ProtoReader.NoteObject(intModifier, b);
		}
		return a;
	}

	/// <summary>
	/// Writes BaseValue as field 1, then each modifier as its own field-2 sub-message. A null or
	/// empty Modifiers list produces only the base value, so both read back identically.
	/// </summary>
	private static void Write(ModifiableInt a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ModifiableInt))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ModifiableInt), a.GetType());
		}
		int baseValue = a.BaseValue;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(baseValue, b);
		List<IntModifier> modifiers = a.Modifiers;
		if (modifiers == null)
		{
			return;
		}
		List<IntModifier> list = modifiers;
		using (List<IntModifier>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IntModifier current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				// The token lets EndSubItem fill in the sub-message length once the nested Write
				// has run.
				SubItemToken token = ProtoWriter.StartSubItem(current, b);
				Write(current, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	/// <summary>
	/// Field 1 sets BaseValue. Each field-2 run adds IntModifier sub-messages to Modifiers,
	/// appending to an existing list or copying from a new one.
	/// </summary>
	private static ModifiableInt Read(ModifiableInt a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						ModifiableInt modifiableInt = (a = new ModifiableInt());
						ProtoReader.NoteObject(modifiableInt, b);
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					ModifiableInt modifiableInt = (a = new ModifiableInt());
					ProtoReader.NoteObject(modifiableInt, b);
				}
				List<IntModifier> list = a.Modifiers;
				List<IntModifier> list2 = list;
				if (list == null)
				{
					list = new List<IntModifier>();
				}
				// Repeated sub-messages are unpacked, one field-2 header each; TryReadFieldHeader
				// keeps consuming while the next header is still field 2.
				int field = b.FieldNumber;
				do
				{
					List<IntModifier> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// Passing null makes the IntModifier reader construct a new instance for every
					// element instead of reusing one.
					IntModifier item = Read((IntModifier)null, b);
					ProtoReader.EndSubItem(token, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(field));
				// Same append-or-copy check as the counter-group reader: nothing to copy when
				// items went straight into the existing list.
				list2 = (list2 == list) ? null : list;
				if (list2 != null)
				{
					a.Modifiers.Clear();
					a.Modifiers.AddRange(list2);
				}
				continue;
			}
			if (a == null)
			{
				ModifiableInt modifiableInt = (a = new ModifiableInt());
				ProtoReader.NoteObject(modifiableInt, b);
			}
			int baseValue = b.ReadInt32();
			a.BaseValue = baseValue;
		}
		if (a == null)
		{
			ModifiableInt modifiableInt = (a = new ModifiableInt());
			ProtoReader.NoteObject(modifiableInt, b);
		}
		return a;
	}

	/// <summary>
	/// Each TableEntries item becomes one field-1 sub-message. A null list writes nothing, which
	/// reads back as an empty table object.
	/// </summary>
	private static void Write(SuperBlockTable a, ProtoWriter b)
	{
		if (a.GetType() != typeof(SuperBlockTable))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SuperBlockTable), a.GetType());
		}
		List<SuperBlockTableEntry> tableEntries = a.TableEntries;
		if (tableEntries == null)
		{
			return;
		}
		List<SuperBlockTableEntry> list = tableEntries;
		using (List<SuperBlockTableEntry>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SuperBlockTableEntry current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(current, b);
				Write(current, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	/// <summary>
	/// Field 1 repeats once per entry; every entry is read into a new SuperBlockTableEntry and
	/// appended.
	/// </summary>
	private static SuperBlockTable Read(SuperBlockTable a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					SuperBlockTable superBlockTable = (a = new SuperBlockTable());
					ProtoReader.NoteObject(superBlockTable, b);
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				SuperBlockTable superBlockTable = (a = new SuperBlockTable());
				ProtoReader.NoteObject(superBlockTable, b);
			}
			List<SuperBlockTableEntry> list = a.TableEntries;
			List<SuperBlockTableEntry> list2 = list;
			if (list == null)
			{
				list = new List<SuperBlockTableEntry>();
			}
			int field = b.FieldNumber;
			do
			{
				List<SuperBlockTableEntry> list3 = list;
				SubItemToken token = ProtoReader.StartSubItem(b);
				SuperBlockTableEntry item = Read((SuperBlockTableEntry)null, b);
				ProtoReader.EndSubItem(token, b);
				list3.Add(item);
			}
			while (b.TryReadFieldHeader(field));
			list2 = (list2 == list) ? null : list;
			if (list2 != null)
			{
				// A freshly built list is assigned to TableEntries directly rather than copied
				// into an existing one.
				a.TableEntries = list2;
			}
		}
		if (a == null)
		{
			SuperBlockTable superBlockTable = (a = new SuperBlockTable());
			ProtoReader.NoteObject(superBlockTable, b);
		}
		return a;
	}

	/// <summary>
	/// Two always-written varints: RngWeight as field 1 and ChargeAmount as field 2.
	/// </summary>
	private static void Write(SuperBlockTableEntry a, ProtoWriter b)
	{
		if (a.GetType() != typeof(SuperBlockTableEntry))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SuperBlockTableEntry), a.GetType());
		}
		int rngWeight = a.RngWeight;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(rngWeight, b);
		int chargeAmount = a.ChargeAmount;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(chargeAmount, b);
	}

	/// <summary>
	/// Field 1 sets RngWeight and field 2 sets ChargeAmount; anything else is skipped. Missing
	/// fields keep the instance's existing values.
	/// </summary>
	private static SuperBlockTableEntry Read(SuperBlockTableEntry a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						SuperBlockTableEntry superBlockTableEntry = (a = new SuperBlockTableEntry());
						ProtoReader.NoteObject(superBlockTableEntry, b);
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					SuperBlockTableEntry superBlockTableEntry = (a = new SuperBlockTableEntry());
					ProtoReader.NoteObject(superBlockTableEntry, b);
				}
				int chargeAmount = b.ReadInt32();
				a.ChargeAmount = chargeAmount;
			}
			else
			{
				if (a == null)
				{
					SuperBlockTableEntry superBlockTableEntry = (a = new SuperBlockTableEntry());
					ProtoReader.NoteObject(superBlockTableEntry, b);
				}
				int rngWeight = b.ReadInt32();
				a.RngWeight = rngWeight;
			}
		}
		if (a == null)
		{
			SuperBlockTableEntry superBlockTableEntry = (a = new SuperBlockTableEntry());
			ProtoReader.NoteObject(superBlockTableEntry, b);
		}
		return a;
	}

	/// <summary>
	/// Wins as field 1 and Losses as field 2, both written even when zero.
	/// </summary>
	private static void Write(NodeWinLossRecord a, ProtoWriter b)
	{
		if (a.GetType() != typeof(NodeWinLossRecord))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NodeWinLossRecord), a.GetType());
		}
		int wins = a.Wins;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(wins, b);
		int losses = a.Losses;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(losses, b);
	}

	/// <summary>
	/// Field 1 sets Wins and field 2 sets Losses; a duplicated field keeps the last value read.
	/// </summary>
	private static NodeWinLossRecord Read(NodeWinLossRecord a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						NodeWinLossRecord nodeWinLossRecord = (a = new NodeWinLossRecord());
						ProtoReader.NoteObject(nodeWinLossRecord, b);
					}
					b.SkipField();
					continue;
				}
				if (a == null)
				{
					NodeWinLossRecord nodeWinLossRecord = (a = new NodeWinLossRecord());
					ProtoReader.NoteObject(nodeWinLossRecord, b);
				}
				int losses = b.ReadInt32();
				a.Losses = losses;
			}
			else
			{
				if (a == null)
				{
					NodeWinLossRecord nodeWinLossRecord = (a = new NodeWinLossRecord());
					ProtoReader.NoteObject(nodeWinLossRecord, b);
				}
				int wins = b.ReadInt32();
				a.Wins = wins;
			}
		}
		if (a == null)
		{
			NodeWinLossRecord nodeWinLossRecord = (a = new NodeWinLossRecord());
			ProtoReader.NoteObject(nodeWinLossRecord, b);
		}
		return a;
	}

	/// <summary>
	/// Each NodeRecords entry is written as a field-1 sub-message holding one key/value pair via
	/// the pair Write overload. Output order follows the dictionary's enumeration order.
	/// </summary>
	private static void Write(ProgressionNodeRecord a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ProgressionNodeRecord))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProgressionNodeRecord), a.GetType());
		}
		Dictionary<int, NodeWinLossRecord> nodeRecords = a.NodeRecords;
		if (nodeRecords == null)
		{
			return;
		}
		Dictionary<int, NodeWinLossRecord> dictionary2 = nodeRecords;
		using (Dictionary<int, NodeWinLossRecord>.Enumerator enumerator = dictionary2.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, NodeWinLossRecord> current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				// No object instance is passed for the pair; only the length-prefix bookkeeping is
				// needed.
				SubItemToken token = ProtoWriter.StartSubItem(null, b);
				Write(current, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	/// <summary>
	/// Rebuilds NodeRecords from repeated field-1 pair messages, each decoded by the pair Read
	/// overload starting from a default pair.
	/// </summary>
	private static ProgressionNodeRecord Read(ProgressionNodeRecord a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					ProgressionNodeRecord progressionNodeRecord = (a = new ProgressionNodeRecord());
					ProtoReader.NoteObject(progressionNodeRecord, b);
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				ProgressionNodeRecord progressionNodeRecord = (a = new ProgressionNodeRecord());
				ProtoReader.NoteObject(progressionNodeRecord, b);
			}
			Dictionary<int, NodeWinLossRecord> dictionary = a.NodeRecords;
			Dictionary<int, NodeWinLossRecord> dictionary2 = dictionary;
			if (dictionary == null)
			{
				dictionary = new Dictionary<int, NodeWinLossRecord>();
			}
			int field = b.FieldNumber;
			do
			{
				// Entries are added through ICollection<KeyValuePair>.Add, which behaves like
				// Dictionary.Add and throws when the same key appears twice in the data.
				Dictionary<int, NodeWinLossRecord> dictionary3 = dictionary;
				KeyValuePair<int, NodeWinLossRecord> keyValue = default(KeyValuePair<int, NodeWinLossRecord>);
				KeyValuePair<int, NodeWinLossRecord> kv = keyValue;
				SubItemToken token = ProtoReader.StartSubItem(b);
				KeyValuePair<int, NodeWinLossRecord> item = Read(kv, b);
				ProtoReader.EndSubItem(token, b);
				((ICollection<KeyValuePair<int, NodeWinLossRecord>>)dictionary3).Add(item);
			}
			while (b.TryReadFieldHeader(field));
			// When the existing dictionary received the entries directly, nothing is copied.
			// Otherwise its contents are replaced entry by entry.
			dictionary2 = (dictionary2 == dictionary) ? null : dictionary;
			if (dictionary2 != null)
			{
				a.NodeRecords.Clear();
				foreach (var entry in dictionary2) a.NodeRecords.Add(entry.Key, entry.Value);
			}
		}
		if (a == null)
		{
			ProgressionNodeRecord progressionNodeRecord = (a = new ProgressionNodeRecord());
			ProtoReader.NoteObject(progressionNodeRecord, b);
		}
		return a;
	}

	/// <summary>
	/// Same layout one level up: each ProgressionNodeRecords entry becomes a field-1 pair message,
	/// and its value's own node map is nested inside it.
	/// </summary>
	private static void Write(ProgressionData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ProgressionData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProgressionData), a.GetType());
		}
		Dictionary<int, ProgressionNodeRecord> progressionNodeRecords = a.ProgressionNodeRecords;
		if (progressionNodeRecords == null)
		{
			return;
		}
		Dictionary<int, ProgressionNodeRecord> dictionary2 = progressionNodeRecords;
		using (Dictionary<int, ProgressionNodeRecord>.Enumerator enumerator = dictionary2.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, ProgressionNodeRecord> current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(null, b);
				Write(current, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	/// <summary>
	/// Mirrors the ProgressionNodeRecord reader for the outer map; a repeated key here also throws
	/// during the Add below.
	/// </summary>
	private static ProgressionData Read(ProgressionData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					ProgressionData progressionData = (a = new ProgressionData());
					ProtoReader.NoteObject(progressionData, b);
				}
				b.SkipField();
				continue;
			}
			if (a == null)
			{
				ProgressionData progressionData = (a = new ProgressionData());
				ProtoReader.NoteObject(progressionData, b);
			}
			Dictionary<int, ProgressionNodeRecord> dictionary = a.ProgressionNodeRecords;
			Dictionary<int, ProgressionNodeRecord> dictionary2 = dictionary;
			if (dictionary == null)
			{
				dictionary = new Dictionary<int, ProgressionNodeRecord>();
			}
			int field = b.FieldNumber;
			do
			{
				Dictionary<int, ProgressionNodeRecord> dictionary3 = dictionary;
				KeyValuePair<int, ProgressionNodeRecord> keyValue = default(KeyValuePair<int, ProgressionNodeRecord>);
				KeyValuePair<int, ProgressionNodeRecord> kv = keyValue;
				SubItemToken token = ProtoReader.StartSubItem(b);
				// The pair reader decodes both the int key and the nested ProgressionNodeRecord
				// value inside this sub-item.
				KeyValuePair<int, ProgressionNodeRecord> item = Read(kv, b);
				ProtoReader.EndSubItem(token, b);
				((ICollection<KeyValuePair<int, ProgressionNodeRecord>>)dictionary3).Add(item);
			}
			while (b.TryReadFieldHeader(field));
			dictionary2 = (dictionary2 == dictionary) ? null : dictionary;
			if (dictionary2 != null)
			{
				a.ProgressionNodeRecords.Clear();
				foreach (var entry in dictionary2) a.ProgressionNodeRecords.Add(entry.Key, entry.Value);
			}
		}
		if (a == null)
		{
			ProgressionData progressionData = (a = new ProgressionData());
			ProtoReader.NoteObject(progressionData, b);
		}
		return a;
	}

	/// <summary>
	/// Writes the string-to-string map as field-1 pair sub-messages, like the other dictionaries. A
	/// null map writes no fields at all.
	/// </summary>
	private static void Write(SpkiHashCache a, ProtoWriter b)
	{
		if (a.GetType() != typeof(SpkiHashCache))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SpkiHashCache), a.GetType());
		}
		Dictionary<string, string> spkiHashCacheRecords = a.SpkiHashCacheRecords;
		if (spkiHashCacheRecords == null)
		{
			return;
		}
		Dictionary<string, string> dictionary2 = spkiHashCacheRecords;
		using (Dictionary<string, string>.Enumerator enumerator = dictionary2.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, string> current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(null, b);
				Write(current, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}
}
