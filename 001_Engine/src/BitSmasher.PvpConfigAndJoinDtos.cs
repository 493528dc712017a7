/*
 * Converts several match and matchmaking records to and from the protobuf wire format through one
 * Read and one Write overload per type on a single TypeModel subclass. Each Write emits fields in
 * ascending field number, skips null references but writes every numeric, boolean and enum value
 * even when it is zero, and nests a record by placing another Write between StartSubItem and
 * EndSubItem. Each Read loops over field headers, dispatches on the field number, skips numbers it
 * does not know, and recurses into the Read overload that matches the nested property's type. A
 * Read always returns an instance, creating an empty one when no field arrives, so a nested read
 * never yields null. The faction enum is translated by explicit switches on both sides, so the
 * writers and the reader must keep the same number-to-member table.
 */
using ProtoBuf.Meta;
public sealed partial class BitSmasher : TypeModel {
		/// <summary>
		/// Merges fields into value when one is passed in; otherwise it builds a new PvpConfig when
		/// the first field arrives. Fields may come in any order, and a repeated field overwrites
		/// the earlier one.
		/// </summary>
		private static global::BravoNor.Engine.Dtos.PvpConfig Read(global::BravoNor.Engine.Dtos.PvpConfig value, global::ProtoBuf.ProtoReader source) {
			int num;
			// ReadFieldHeader returns zero at the end of the data or of the enclosing sub-item,
			// which ends the loop.
			while ((num = source.ReadFieldHeader()) > 0) {
				global::ProtoBuf.SubItemToken token;
				switch (num) {
					case 1:
						// The object is not built until the first field is read, and NoteObject
						// registers it with the reader before any member is filled. The same guard
						// repeats in every case, so whichever field arrives first creates the
						// object.
						if(value == null) {value = new global::BravoNor.Engine.Dtos.PvpConfig();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						var tmp1 = value.PlayerParameters;
						token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Overload resolution on the static type of PlayerParameters picks the
						// matching Read. That Read fills the existing instance in place when there
						// is one, so a partly set PlayerParameters is merged rather than replaced.
						var obj1 = Read(tmp1, source);
						// EndSubItem returns the reader to the outer message's bounds. Without it,
						// the loop would read the rest of PvpConfig as if it belonged to the
						// nested record.
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						global::BravoNor.Engine.Utilities.PlayerParameters z1 = obj1;
						// The nested Read shown here never returns null, so this assignment always
						// runs; the check only prevents the property from being cleared.
						if(z1!=null) {value.PlayerParameters = z1;} // read sub
						break;
					case 2:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.PvpConfig();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						var tmp2 = value.OpponentSelectionData;
						token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Uses the same merge-in-place pattern as field 1, through the Read
						// overload for the property's own type.
						var obj2 = Read(tmp2, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						var z2 = obj2;
						if(z2!=null) {value.OpponentSelectionData = z2;} // read sub
						break;
					case 3:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.PvpConfig();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						string s1 = source.ReadString();
						// A null string leaves the current NodeId as it is instead of clearing it.
						if(s1!=null) {value.NodeId = s1;}
						break;
					default:
						// Field numbers this code does not know are consumed and dropped, so a
						// layout with extra fields still reads. The object is still created here,
						// so a message made only of unknown fields still yields an instance.
						if(value == null) {value = new global::BravoNor.Engine.Dtos.PvpConfig();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						source.SkipField();
						break;
				}
			}
			// This point is reached with value still null only when the message has no fields at
			// all, for example a zero-length sub-item; the method then returns an empty PvpConfig
			// with every member at its constructor default.
			if(value == null) {value = new global::BravoNor.Engine.Dtos.PvpConfig();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
			return value;
		}
		/// <summary>
		/// Rejects any runtime type other than exactly RngSeedData, subclasses included, because
		/// this overload knows only these two fields. Both values are written as plain unsigned
		/// varints with no zero suppression, so a record is never shorter than four bytes: Seed = 0
		/// and Calls = 300 produce the hex bytes 08 00 10 AC 02.
		/// </summary>
		private static void Write(global::BravoNor.Engine.Dtos.RngSeedData data, global::ProtoBuf.ProtoWriter writer) { if(((object)data).GetType() != typeof(global::BravoNor.Engine.Dtos.RngSeedData)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.RngSeedData), ((object)data).GetType()); }
			ulong tmp0Orig = data.Seed;
			ulong tmp0 = tmp0Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			// Each varint byte carries seven bits, so a seed near the top of the 64-bit range
			// takes ten bytes.
			global::ProtoBuf.ProtoWriter.WriteUInt64(tmp0, writer);
			ulong tmp1Orig = data.Calls;
			ulong tmp1 = tmp1Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(tmp1, writer);
		}
		/// <summary>
		/// Seed and Calls are assigned exactly as read. A field missing from the stream keeps
		/// whatever the passed-in or newly built instance already holds, so a stream without field
		/// 2 does not reset Calls to zero on an existing object.
		/// </summary>
		private static global::BravoNor.Engine.Dtos.RngSeedData Read(global::BravoNor.Engine.Dtos.RngSeedData value, global::ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				ulong tmp;
				switch (num) {
					case 1:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.RngSeedData();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadUInt64();
						value.Seed = tmp; // raw read value
						break;
					case 2:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.RngSeedData();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadUInt64();
						value.Calls = tmp; // raw read value
						break;
					default:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.RngSeedData();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						source.SkipField();
						break;
				}
			}
			if(value == null) {value = new global::BravoNor.Engine.Dtos.RngSeedData();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
			return value;
		}
		/// <summary>
		/// Writes all fourteen scalar settings unconditionally as fields 1 to 14, then writes
		/// SuperBlockTable as field 15 only when it is set. Int32 values use plain varints:
		/// MinimumDeckSize = 30 becomes hex 10 1E, while a negative value such as InitialHealth =
		/// -1 takes ten bytes because it is sign-extended to 64 bits.
		/// </summary>
		private static void Write(global::BravoNor.Engine.Utilities.PlayerParameters data, global::ProtoBuf.ProtoWriter writer) { if(((object)data).GetType() != typeof(global::BravoNor.Engine.Utilities.PlayerParameters)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Utilities.PlayerParameters), ((object)data).GetType()); }
			global::BravoNor.Engine.FactionType tmp0Orig = data.Faction;
			global::BravoNor.Engine.FactionType tmp0 = tmp0Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			// Faction is mapped by name to fixed wire numbers (Plants 0, Zombies 1, All 2), not
			// by its underlying enum value. Reordering the enum does not change the wire format,
			// but a new member must be added here or writing throws.
			switch(tmp0) {
				case global::BravoNor.Engine.FactionType.Plants:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
					break;
				case global::BravoNor.Engine.FactionType.Zombies:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
					break;
				case global::BravoNor.Engine.FactionType.All:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
					break;
				default:
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)tmp0); break;
			}
			int tmp1Orig = data.MinimumDeckSize;
			int tmp1 = tmp1Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer);
			int tmp2Orig = data.InitialCardsToDrawFromDeck;
			int tmp2 = tmp2Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
			int tmp3Orig = data.InitialCardsToDrawFromSuperpowerPool;
			int tmp3 = tmp3Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
			int tmp4Orig = data.NumCardsToDrawPerTurn;
			int tmp4 = tmp4Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp4, writer);
			int tmp5Orig = data.InitialSunCount;
			int tmp5 = tmp5Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp5, writer);
			bool tmp6Orig = data.ShuffleDeckAtStartOfGame;
			bool tmp6 = tmp6Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmp6, writer);
			bool tmp7Orig = data.ShuffleSuperpowerPoolAtStartOfGame;
			bool tmp7 = tmp7Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmp7, writer);
			bool tmp8Orig = data.MulliganAtStartOfGame;
			bool tmp8 = tmp8Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmp8, writer);
			int tmp9Orig = data.MaxHandSize;
			int tmp9 = tmp9Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp9, writer);
			int tmp10Orig = data.InitialHealth;
			int tmp10 = tmp10Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp10, writer);
			int tmp11Orig = data.SuperBlockChance;
			int tmp11 = tmp11Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp11, writer);
			int tmp12Orig = data.SuperBlockHealthThreshold;
			int tmp12 = tmp12Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp12, writer);
			int tmp13Orig = data.BlockMeterMax;
			int tmp13 = tmp13Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tmp13, writer);
			global::BravoNor.Engine.Components.SuperBlockTable tmp14Orig = data.SuperBlockTable;
			// A null table writes no field 15 at all rather than an empty sub-message, so on read
			// the property keeps the table its instance already has. The header is the single byte
			// 0x7A, since (15 << 3) | 2 = 122 is below 128.
			if(tmp14Orig != null) {
			global::BravoNor.Engine.Components.SuperBlockTable tmp14 = tmp14Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
			// StartSubItem and EndSubItem let the writer put the nested message's length in front
			// of it, a length known only once EndSubItem runs, so the two calls must stay paired
			// around the nested Write.
			global::ProtoBuf.SubItemToken tok14 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp14, writer);
			Write(tmp14, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok14, writer);
			}
		}
		/// <summary>
		/// faction_tmp lives outside the loop and only carries the decoded member into
		/// value.Faction. A wire number other than 0, 1 or 2 makes the read throw instead of
		/// storing an undefined enum value; for example, wire value 1 yields Zombies whatever
		/// number Zombies has inside the enum.
		/// </summary>
		private static global::BravoNor.Engine.Utilities.PlayerParameters Read(global::BravoNor.Engine.Utilities.PlayerParameters value, global::ProtoBuf.ProtoReader source) {
			global::BravoNor.Engine.FactionType faction_tmp = default(global::BravoNor.Engine.FactionType);
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				int tmp;
				switch (num) {
					case 1:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						switch(tmp) 
						{
							case (int)0: faction_tmp = global::BravoNor.Engine.FactionType.Plants; break;
							case (int)1: faction_tmp = global::BravoNor.Engine.FactionType.Zombies; break;
							case (int)2: faction_tmp = global::BravoNor.Engine.FactionType.All; break;
							default:
								source.ThrowEnumException(typeof(global::BravoNor.Engine.FactionType), tmp);
								break;
						}
						var enumTmp = faction_tmp; 
						// Faction is assigned only after the wire number has been checked, so an
						// invalid number leaves value.Faction unchanged when the exception
						// propagates.
						value.Faction = enumTmp; // typed variant
						break;
					case 2:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.MinimumDeckSize = tmp; // raw read value
						break;
					case 3:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.InitialCardsToDrawFromDeck = tmp; // raw read value
						break;
					case 4:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.InitialCardsToDrawFromSuperpowerPool = tmp; // raw read value
						break;
					case 5:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.NumCardsToDrawPerTurn = tmp; // raw read value
						break;
					case 6:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.InitialSunCount = tmp; // raw read value
						break;
					case 7:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						bool tmp2 = source.ReadBoolean();
						value.ShuffleDeckAtStartOfGame = tmp2; // raw read value
						break;
					case 8:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						bool tmp3 = source.ReadBoolean();
						value.ShuffleSuperpowerPoolAtStartOfGame = tmp3; // raw read value
						break;
					case 9:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						bool tmp4 = source.ReadBoolean();
						value.MulliganAtStartOfGame = tmp4; // raw read value
						break;
					case 10:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.MaxHandSize = tmp; // raw read value
						break;
					case 11:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.InitialHealth = tmp; // raw read value
						break;
					case 12:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.SuperBlockChance = tmp; // raw read value
						break;
					case 13:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.SuperBlockHealthThreshold = tmp; // raw read value
						break;
					case 14:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						tmp = source.ReadInt32();
						value.BlockMeterMax = tmp; // raw read value
						break;
					case 15:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						// Uses the same in-place merge as the nested fields of PvpConfig: the
						// existing SuperBlockTable, if there is one, goes to its Read overload and
						// receives only the fields present on the wire.
						var tmp15 = value.SuperBlockTable;
						var token15 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						var obj15 = Read(tmp15, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token15, source);
						var z15 = obj15;
						if(z15!=null) {value.SuperBlockTable = z15;} // read sub
						break;
					default:
						if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						source.SkipField();
						break;
				}
			}
			if(value == null) {value = new global::BravoNor.Engine.Utilities.PlayerParameters();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
			return value;
		}
		/// <summary>
		/// JoinRequestDto carries only SelectionData. A request whose SelectionData is null writes
		/// zero bytes and reads back as a JoinRequestDto whose SelectionData is left at its
		/// default.
		/// </summary>
		private static void Write(global::BravoNor.Engine.Dtos.JoinRequestDto data, global::ProtoBuf.ProtoWriter writer) { if(((object)data).GetType() != typeof(global::BravoNor.Engine.Dtos.JoinRequestDto)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.JoinRequestDto), ((object)data).GetType()); }
			global::BravoNor.Engine.Dtos.PlayerSelectionData tmp1Orig = data.SelectionData;
			if(tmp1Orig != null) {
			global::BravoNor.Engine.Dtos.PlayerSelectionData tmp1 = tmp1Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken tok1 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp1, writer);
			Write(tmp1, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok1, writer);
			}
		}
		private static global::BravoNor.Engine.Dtos.JoinRequestDto Read(global::BravoNor.Engine.Dtos.JoinRequestDto value, global::ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinRequestDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						var tmp1 = value.SelectionData;
						var token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						var obj1 = Read(tmp1, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token1, source);
						var z1 = obj1;
						if(z1!=null) {value.SelectionData = z1;} // read sub
						break;
					default:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinRequestDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						source.SkipField();
						break;
				}
			}
			if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinRequestDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
			return value;
		}
		/// <summary>
		/// Ticket is left out when null, but both wait-time estimates are always written as signed
		/// varints, so an estimate of 0 costs two bytes and a negative one costs eleven.
		/// OpponentSelectionData is nested through the PlayerSelectionData overload of Write and is
		/// left out entirely when null.
		/// </summary>
		private static void Write(global::BravoNor.Engine.Dtos.JoinResponseDto data, global::ProtoBuf.ProtoWriter writer) { if(((object)data).GetType() != typeof(global::BravoNor.Engine.Dtos.JoinResponseDto)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.JoinResponseDto), ((object)data).GetType()); }
			string tmp1Orig = data.Ticket;
			if(tmp1Orig != null) {
			string tmp1 = tmp1Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp1, writer);
			}
			long tmp2Orig = data.EstimatedWaitTimeInSeconds;
			long tmp2 = tmp2Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(tmp2, writer);
			long tmp3Orig = data.OtherEstimatedWaitTimeInSeconds;
			long tmp3 = tmp3Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(tmp3, writer);
			global::BravoNor.Engine.Dtos.PlayerSelectionData tmp4Orig = data.OpponentSelectionData;
			if(tmp4Orig != null) {
			global::BravoNor.Engine.Dtos.PlayerSelectionData tmp4 = tmp4Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken tok4 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp4, writer);
			Write(tmp4, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok4, writer);
			}
		}
		/// <summary>
		/// Field 4 merges into any OpponentSelectionData already on value. A null string from
		/// ReadString leaves the existing Ticket unchanged, and every other field is assigned as
		/// read.
		/// </summary>
		private static global::BravoNor.Engine.Dtos.JoinResponseDto Read(global::BravoNor.Engine.Dtos.JoinResponseDto value, global::ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinResponseDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						var tmp1 = source.ReadString();
						if(tmp1!=null) {value.Ticket = tmp1;} // direct read value
						break;
					case 2:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinResponseDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						long tmp2 = source.ReadInt64();
						value.EstimatedWaitTimeInSeconds = tmp2; // raw read value
						break;
					case 3:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinResponseDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						long tmp3 = source.ReadInt64();
						value.OtherEstimatedWaitTimeInSeconds = tmp3; // raw read value
						break;
					case 4:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinResponseDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						var tmp4 = value.OpponentSelectionData;
						var token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						var obj4 = Read(tmp4, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
						var z4 = obj4;
						if(z4!=null) {value.OpponentSelectionData = z4;} // read sub
						break;
					default:
						if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinResponseDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
						source.SkipField();
						break;
				}
			}
			if(value == null) {value = new global::BravoNor.Engine.Dtos.JoinResponseDto();global::ProtoBuf.ProtoReader.NoteObject(value, source);}
			return value;
		}
		/// <summary>
		/// Writes the selection as fields 1 to 10 and leaves out each null string and a null Deck,
		/// while Faction, TrackingSamplingKey and IsTracked are always written.
		/// </summary>
		private static void Write(global::BravoNor.Engine.Dtos.PlayerSelectionData data, global::ProtoBuf.ProtoWriter writer) { if(((object)data).GetType() != typeof(global::BravoNor.Engine.Dtos.PlayerSelectionData)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Dtos.PlayerSelectionData), ((object)data).GetType()); }
			string tmp1Orig = data.PlayerId;
			if(tmp1Orig != null) {
			string tmp1 = tmp1Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp1, writer);
			}
			string tmp2Orig = data.DeckId;
			if(tmp2Orig != null) {
			string tmp2 = tmp2Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
			}
			string tmp3Orig = data.DeckName;
			if(tmp3Orig != null) {
			string tmp3 = tmp3Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp3, writer);
			}
			string tmp4Orig = data.HeroId;
			if(tmp4Orig != null) {
			string tmp4 = tmp4Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp4, writer);
			}
			global::BravoNor.Engine.FactionType tmp5Orig = data.Faction;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::BravoNor.Engine.FactionType tmp5 = tmp5Orig;
			// Uses the same fixed name-to-number table as the faction in PlayerParameters, so both
			// writers must change together with any reader that decodes these numbers.
			switch(tmp5) {
				case global::BravoNor.Engine.FactionType.Plants:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
					break;
				case global::BravoNor.Engine.FactionType.Zombies:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
					break;
				case global::BravoNor.Engine.FactionType.All:
					global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
					break;
				default:
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)tmp5); break;
			}
			string tmp6Orig = data.HeroAssetId;
			if(tmp6Orig != null) {
			string tmp6 = tmp6Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp6, writer);
			}
			// The map is not written as one field: each key, together with its inner
			// Dictionary<int,int>, becomes its own length-delimited field 7 record in the
			// dictionary's enumeration order. An empty dictionary therefore writes nothing and
			// looks on the wire exactly like a null Deck.
			System.Collections.Generic.Dictionary<string,System.Collections.Generic.Dictionary<int,int>> tmp7Orig = data.Deck;
			if(tmp7Orig != null) {
			System.Collections.Generic.Dictionary<string,System.Collections.Generic.Dictionary<int,int>> tmp7 = tmp7Orig;
			using(var tmp7reader = tmp7.GetEnumerator()) {
				while(tmp7reader.MoveNext()) {
					System.Collections.Generic.KeyValuePair<string,System.Collections.Generic.Dictionary<int,int>> tmp7Mkv = tmp7reader.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
					// The key-value pair is a struct with no instance to track, so null is passed
					// as the sub-item's object; the length prefix works the same way.
					global::ProtoBuf.SubItemToken tok7 = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					// Overload resolution picks the Write for KeyValuePair<string,
					// Dictionary<int,int>>, which lays out one entry inside this sub-item.
					Write(tmp7Mkv, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(tok7, writer);
				}
			}
			}
			string tmp8Orig = data.PlayerName;
			if(tmp8Orig != null) {
			string tmp8 = tmp8Orig;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(tmp8, writer);
			}
			double tmp9Orig = data.TrackingSamplingKey;
			double tmp9 = tmp9Orig;
			// A double is written as eight fixed little-endian bytes, so TrackingSamplingKey
			// always costs nine bytes, counting the header byte 0x49 from (9 << 3) | 1.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(tmp9, writer);
			bool tmp10Orig = data.IsTracked;
			bool tmp10 = tmp10Orig;
			// IsTracked is written even when false, as the two hex bytes 50 00.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmp10, writer);
		}
}

#pragma warning restore CS0612, CS0618, CS1591, CS3021, IDE1006
