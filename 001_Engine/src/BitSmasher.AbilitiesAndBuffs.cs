/*
 * Converts card-effect descriptors and ability marker components to and from the protocol buffer
 * wire format, using static Write and Read pairs on a TypeModel subclass. Each Write first rejects
 * any derived runtime type, then emits its fields in ascending order as varints, each after an
 * explicit header. Each Read loops over field headers until the reader reports none left. It
 * creates the target object on first need, assigns the fields it knows and skips the rest. Enum
 * properties travel as fixed integers, so the write-side and read-side switches for one enum must
 * list the same numbers. The marker types carry no fields, so their Write emits nothing and their
 * Read only drains the message.
 */
using System;

using ProtoBuf.Serializers;

public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fills a (or a new instance when a is null) from the reader, so fields absent from the stream
	/// keep whatever a already held. Example: bytes 08 2A 10 02 18 02 give CardGuid 42,
	/// AmountToCreate 2 and DeckPosition Random. A field that appears twice ends with its later
	/// value, because each case simply overwrites the property.
	/// </summary>
	private static BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor Read(BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor a, ProtoBuf.ProtoReader b) {
		// Declared outside the loop, but every path through the inner switch either assigns it
		// from the value just read or throws, so a stale value never reaches the property.
		BravoNor.Engine.Effects.DeckPosition e = default(BravoNor.Engine.Effects.DeckPosition);
		int c;
		// ReadFieldHeader returns zero once the current message is exhausted, so every positive
		// value is a field number whose payload must be consumed before the next header is read.
		while ((c = b.ReadFieldHeader()) > 0) {
			int d;
			switch (c) {
				case 1:
					// The object is created lazily, inside each case, so a caller that passes an
					// existing instance gets it updated in place rather than replaced. NoteObject
					// registers the new instance with the reader.
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor(), b);
					}
					d = b.ReadInt32();
					a.CardGuid = d;
					continue;
				case 2:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor(), b);
					}
					d = b.ReadInt32();
					a.AmountToCreate = d;
					continue;
				case 3:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor(), b);
					}
					d = b.ReadInt32();
					// Only 0, 1 and 2 are accepted. A value outside them, such as 3 written by a
					// newer enum, throws instead of being cast, so the property never holds an
					// undefined DeckPosition.
					switch (d) {
						case 0: e = BravoNor.Engine.Effects.DeckPosition.Top; break;
						case 1: e = BravoNor.Engine.Effects.DeckPosition.Bottom; break;
						case 2: e = BravoNor.Engine.Effects.DeckPosition.Random; break;
						default: b.ThrowEnumException(typeof(BravoNor.Engine.Effects.DeckPosition), d); break;
					}
					a.DeckPosition = e;
					continue;
				// Unknown field numbers are consumed and discarded, which lets messages carrying
				// extra fields still load. Skipping keeps the reader aligned on the next header.
				default:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor(), b);
					}
					b.SkipField();
					continue;
			}
		}
		// Reached with a still null only when the message had no fields at all. An empty input
		// therefore yields a fresh default instance, never null.
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor(), b);
		}
		return a;
	}
	/// <summary>
	/// Has no fields to write, so an instance serialises to an empty message. The type check still
	/// rejects subclasses, whose extra state would otherwise be silently dropped.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor), a.GetType());
		}
	}
	/// <summary>
	/// Every field is unknown to this type and is skipped. The result is the passed instance or a
	/// new one, even for an empty message.
	/// </summary>
	private static BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor Read(BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor(), b);
		}
		return a;
	}
	/// <summary>
	/// Like the other field-less descriptors, only the exact type is accepted, and nothing follows
	/// the check.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.DamageEffectRedirectorDescriptor a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DamageEffectRedirectorDescriptor), a.GetType());
		}
	}
	/// <summary>
	/// Drains and ignores any fields, then guarantees a non-null result.
	/// </summary>
	private static BravoNor.Engine.Components.DamageEffectRedirectorDescriptor Read(BravoNor.Engine.Components.DamageEffectRedirectorDescriptor a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.DamageEffectRedirectorDescriptor(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.DamageEffectRedirectorDescriptor(), b);
		}
		return a;
	}
	/// <summary>
	/// All three fields are written every time, including zeros, so the reader always sees every
	/// field. Example: +2 attack, +1 health, EndOfTurn encodes as 08 02 10 01 18 01, where each
	/// header is the field number × 8 plus wire type 0.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.BuffEffectDescriptor a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.BuffEffectDescriptor)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.BuffEffectDescriptor), a.GetType());
		}
		// Field order on the wire matches the read side's field numbers, but the reader's switch
		// does not depend on that order.
		int d = a.AttackAmount;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
		ProtoBuf.ProtoWriter.WriteInt32(d, b);
		int e = a.HealthAmount;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
		ProtoBuf.ProtoWriter.WriteInt32(e, b);
		BravoNor.Engine.Effects.EffectDuration f = a.BuffDuration;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
		// This mapping mirrors the read side (Permanent 0, EndOfTurn 1). Both must change together
		// or round trips break. Any other value throws rather than writing a number the reader
		// would reject.
		switch (f) {
			case BravoNor.Engine.Effects.EffectDuration.Permanent: ProtoBuf.ProtoWriter.WriteInt32(0, b); break;
			case BravoNor.Engine.Effects.EffectDuration.EndOfTurn: ProtoBuf.ProtoWriter.WriteInt32(1, b); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(b, f); break;
		}
	}
	/// <summary>
	/// Mirrors the BuffEffectDescriptor writer: fields 1 and 2 are plain Int32 amounts, and field 3
	/// is the duration code. Example: 08 FE FF FF FF FF FF FF FF FF 01 gives AttackAmount -2,
	/// because negative Int32 values arrive as ten-byte sign-extended varints.
	/// </summary>
	private static BravoNor.Engine.Components.BuffEffectDescriptor Read(BravoNor.Engine.Components.BuffEffectDescriptor a, ProtoBuf.ProtoReader b) {
		BravoNor.Engine.Effects.EffectDuration e = default(BravoNor.Engine.Effects.EffectDuration);
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			int d;
			switch (c) {
				case 1:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.BuffEffectDescriptor(), b);
					}
					d = b.ReadInt32();
					a.AttackAmount = d;
					continue;
				case 2:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.BuffEffectDescriptor(), b);
					}
					d = b.ReadInt32();
					a.HealthAmount = d;
					continue;
				case 3:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.BuffEffectDescriptor(), b);
					}
					// Accepts only 0 (Permanent) and 1 (EndOfTurn), the same pair the writer
					// emits. Anything else throws before BuffDuration is touched.
					d = b.ReadInt32();
					switch (d) {
						case 0: e = BravoNor.Engine.Effects.EffectDuration.Permanent; break;
						case 1: e = BravoNor.Engine.Effects.EffectDuration.EndOfTurn; break;
						default: b.ThrowEnumException(typeof(BravoNor.Engine.Effects.EffectDuration), d); break;
					}
					a.BuffDuration = e;
					continue;
				default:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.BuffEffectDescriptor(), b);
					}
					b.SkipField();
					continue;
			}
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.BuffEffectDescriptor(), b);
		}
		return a;
	}
	/// <summary>
	/// Writes two enum fields, each through an explicit switch rather than a cast. Renumbering an
	/// enum member therefore does not change the stored number, but adding a member without adding
	/// a case here makes writing throw.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.GrantAbilityEffectDescriptor a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.GrantAbilityEffectDescriptor)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.GrantAbilityEffectDescriptor), a.GetType());
		}
		BravoNor.Engine.Components.GrantableAbilityType e = a.GrantableAbilityType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
		// Example: Frenzy is written as 3, so with its header the field encodes as 08 03. None is
		// written as 0 like any other value, so it still appears on the wire.
		switch (e) {
			case BravoNor.Engine.Components.GrantableAbilityType.None: ProtoBuf.ProtoWriter.WriteInt32(0, b); break;
			case BravoNor.Engine.Components.GrantableAbilityType.Unhurtable: ProtoBuf.ProtoWriter.WriteInt32(1, b); break;
			case BravoNor.Engine.Components.GrantableAbilityType.Deadly: ProtoBuf.ProtoWriter.WriteInt32(2, b); break;
			case BravoNor.Engine.Components.GrantableAbilityType.Frenzy: ProtoBuf.ProtoWriter.WriteInt32(3, b); break;
			case BravoNor.Engine.Components.GrantableAbilityType.Truestrike: ProtoBuf.ProtoWriter.WriteInt32(4, b); break;
			case BravoNor.Engine.Components.GrantableAbilityType.Strikethrough: ProtoBuf.ProtoWriter.WriteInt32(5, b); break;
			case BravoNor.Engine.Components.GrantableAbilityType.Afterlife: ProtoBuf.ProtoWriter.WriteInt32(6, b); break;
			case BravoNor.Engine.Components.GrantableAbilityType.MinHealth: ProtoBuf.ProtoWriter.WriteInt32(7, b); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(b, e); break;
		}
		// Uses the same Permanent 0 and EndOfTurn 1 mapping as the other descriptors' duration
		// fields.
		BravoNor.Engine.Effects.EffectDuration f = a.Duration;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
		switch (f) {
			case BravoNor.Engine.Effects.EffectDuration.Permanent: ProtoBuf.ProtoWriter.WriteInt32(0, b); break;
			case BravoNor.Engine.Effects.EffectDuration.EndOfTurn: ProtoBuf.ProtoWriter.WriteInt32(1, b); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(b, f); break;
		}
	}
	/// <summary>
	/// Decodes the two enum fields with switches that must stay in step with the writer's numbers 0
	/// to 7 and 0 to 1.
	/// </summary>
	private static BravoNor.Engine.Components.GrantAbilityEffectDescriptor Read(BravoNor.Engine.Components.GrantAbilityEffectDescriptor a, ProtoBuf.ProtoReader b) {
		// Separate locals per enum type, both held across iterations, and each set from the
		// current field before being assigned.
		BravoNor.Engine.Components.GrantableAbilityType d = default(BravoNor.Engine.Components.GrantableAbilityType);
		BravoNor.Engine.Effects.EffectDuration f = default(BravoNor.Engine.Effects.EffectDuration);
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			int e;
			switch (c) {
				case 1:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.GrantAbilityEffectDescriptor(), b);
					}
					e = b.ReadInt32();
					// Example: a payload of 5 selects Strikethrough. A payload of 8 or a negative
					// number throws, so an unrecognised ability code stops the read rather than
					// granting a wrong ability.
					switch (e) {
						case 0: d = BravoNor.Engine.Components.GrantableAbilityType.None; break;
						case 1: d = BravoNor.Engine.Components.GrantableAbilityType.Unhurtable; break;
						case 2: d = BravoNor.Engine.Components.GrantableAbilityType.Deadly; break;
						case 3: d = BravoNor.Engine.Components.GrantableAbilityType.Frenzy; break;
						case 4: d = BravoNor.Engine.Components.GrantableAbilityType.Truestrike; break;
						case 5: d = BravoNor.Engine.Components.GrantableAbilityType.Strikethrough; break;
						case 6: d = BravoNor.Engine.Components.GrantableAbilityType.Afterlife; break;
						case 7: d = BravoNor.Engine.Components.GrantableAbilityType.MinHealth; break;
						default: b.ThrowEnumException(typeof(BravoNor.Engine.Components.GrantableAbilityType), e); break;
					}
					a.GrantableAbilityType = d;
					continue;
				case 2:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.GrantAbilityEffectDescriptor(), b);
					}
					e = b.ReadInt32();
					switch (e) {
						case 0: f = BravoNor.Engine.Effects.EffectDuration.Permanent; break;
						case 1: f = BravoNor.Engine.Effects.EffectDuration.EndOfTurn; break;
						default: b.ThrowEnumException(typeof(BravoNor.Engine.Effects.EffectDuration), e); break;
					}
					a.Duration = f;
					continue;
				default:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.GrantAbilityEffectDescriptor(), b);
					}
					b.SkipField();
					continue;
			}
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.GrantAbilityEffectDescriptor(), b);
		}
		return a;
	}
	/// <summary>
	/// Writes the cost change as a signed Int32 varint, then the duration code. Example:
	/// SunCostAmount -1 with Permanent gives 08 FF FF FF FF FF FF FF FF FF 01 10 00, because
	/// negative numbers take ten bytes.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.ModifySunCostEffectDescriptor a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.ModifySunCostEffectDescriptor)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.ModifySunCostEffectDescriptor), a.GetType());
		}
		int d = a.SunCostAmount;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
		ProtoBuf.ProtoWriter.WriteInt32(d, b);
		BravoNor.Engine.Effects.EffectDuration e = a.BuffDuration;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
		switch (e) {
			case BravoNor.Engine.Effects.EffectDuration.Permanent: ProtoBuf.ProtoWriter.WriteInt32(0, b); break;
			case BravoNor.Engine.Effects.EffectDuration.EndOfTurn: ProtoBuf.ProtoWriter.WriteInt32(1, b); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(b, e); break;
		}
	}
	/// <summary>
	/// Reads SunCostAmount without range checks, so any Int32, negative included, is stored as
	/// sent. The duration is limited to codes 0 and 1.
	/// </summary>
	private static BravoNor.Engine.Components.ModifySunCostEffectDescriptor Read(BravoNor.Engine.Components.ModifySunCostEffectDescriptor a, ProtoBuf.ProtoReader b) {
		BravoNor.Engine.Effects.EffectDuration e = default(BravoNor.Engine.Effects.EffectDuration);
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			int d;
			switch (c) {
				case 1:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.ModifySunCostEffectDescriptor(), b);
					}
					d = b.ReadInt32();
					a.SunCostAmount = d;
					continue;
				case 2:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.ModifySunCostEffectDescriptor(), b);
					}
					d = b.ReadInt32();
					// An out-of-range duration code throws here, leaving BuffDuration with its
					// earlier value on a passed-in instance.
					switch (d) {
						case 0: e = BravoNor.Engine.Effects.EffectDuration.Permanent; break;
						case 1: e = BravoNor.Engine.Effects.EffectDuration.EndOfTurn; break;
						default: b.ThrowEnumException(typeof(BravoNor.Engine.Effects.EffectDuration), d); break;
					}
					a.BuffDuration = e;
					continue;
				default:
					if (a == null) {
						ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.ModifySunCostEffectDescriptor(), b);
					}
					b.SkipField();
					continue;
			}
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.ModifySunCostEffectDescriptor(), b);
		}
		return a;
	}
	/// <summary>
	/// A field-less marker: writing only confirms that the runtime type is exactly DamageImmunity.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.DamageImmunity a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.DamageImmunity)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DamageImmunity), a.GetType());
		}
	}
	/// <summary>
	/// Skips whatever fields arrive, so data written for a later shape of this type still loads as
	/// a plain marker.
	/// </summary>
	private static BravoNor.Engine.Components.DamageImmunity Read(BravoNor.Engine.Components.DamageImmunity a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.DamageImmunity(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.DamageImmunity(), b);
		}
		return a;
	}
	/// <summary>
	/// Field-less marker with the same exact-type rule as the other markers.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.Deadly a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.Deadly)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Deadly), a.GetType());
		}
	}
	/// <summary>
	/// Returns a non-null Deadly for any well-formed message, whether it is empty or not.
	/// </summary>
	private static BravoNor.Engine.Components.Deadly Read(BravoNor.Engine.Components.Deadly a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Deadly(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Deadly(), b);
		}
		return a;
	}
	/// <summary>
	/// Field-less marker; an instance always serialises to zero bytes.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.Frenzy a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.Frenzy)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Frenzy), a.GetType());
		}
	}
	/// <summary>
	/// Drains the message and returns the passed or new instance.
	/// </summary>
	private static BravoNor.Engine.Components.Frenzy Read(BravoNor.Engine.Components.Frenzy a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Frenzy(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Frenzy(), b);
		}
		return a;
	}
	/// <summary>
	/// Field-less marker guarded against subclasses.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.Truestrike a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.Truestrike)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Truestrike), a.GetType());
		}
	}
	/// <summary>
	/// Ignores every field and never returns null.
	/// </summary>
	private static BravoNor.Engine.Components.Truestrike Read(BravoNor.Engine.Components.Truestrike a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Truestrike(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Truestrike(), b);
		}
		return a;
	}
	/// <summary>
	/// Field-less marker; only the type check runs.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.Strikethrough a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.Strikethrough)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Strikethrough), a.GetType());
		}
	}
	/// <summary>
	/// Skips all fields, so the round trip reproduces only the type, not any state.
	/// </summary>
	private static BravoNor.Engine.Components.Strikethrough Read(BravoNor.Engine.Components.Strikethrough a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Strikethrough(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Strikethrough(), b);
		}
		return a;
	}
	/// <summary>
	/// Field-less marker; a derived instance throws before anything is written.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.Afterlife a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.Afterlife)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Afterlife), a.GetType());
		}
	}
	/// <summary>
	/// Consumes and discards fields, then returns a guaranteed instance.
	/// </summary>
	private static BravoNor.Engine.Components.Afterlife Read(BravoNor.Engine.Components.Afterlife a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Afterlife(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.Afterlife(), b);
		}
		return a;
	}
	/// <summary>
	/// Field-less marker with the same subtype rejection as the others.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.MinHealth a, ProtoBuf.ProtoWriter b) {
		if (a.GetType() != typeof(BravoNor.Engine.Components.MinHealth)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.MinHealth), a.GetType());
		}
	}
	/// <summary>
	/// Like every marker Read here, it returns a default MinHealth for an empty message and skips
	/// every field otherwise.
	/// </summary>
	private static BravoNor.Engine.Components.MinHealth Read(BravoNor.Engine.Components.MinHealth a, ProtoBuf.ProtoReader b) {
		int c;
		while ((c = b.ReadFieldHeader()) > 0) {
			if (a == null) {
				ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.MinHealth(), b);
			}
			b.SkipField();
		}
		if (a == null) {
			ProtoBuf.ProtoReader.NoteObject(a = new BravoNor.Engine.Components.MinHealth(), b);
		}
		return a;
	}
}
