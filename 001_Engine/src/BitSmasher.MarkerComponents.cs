/*
 * Serializes and deserializes a group of engine component types that carry no fields on the wire,
 * as one part of a partial TypeModel. Each type has a static Write and a static Read. Write emits
 * nothing but rejects any object whose runtime type is not exactly the declared type. Read
 * consumes and discards all fields of the incoming message, then returns either the instance it
 * was given or a new one that it registers with the reader through NoteObject. The writer and
 * reader passed in are the only state involved, and nothing is kept between calls.
 */
using ProtoBuf.Meta;
using BravoNor.Engine.Components;

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// Produces a zero-length body for a DestroyCardTrigger, because the matching branch is empty
	/// and the type check is the only work done. The value must be non-null, since GetType is
	/// called on it first.
	/// </summary>
	private static void Write(DestroyCardTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		// ReferenceEquals on the two Type objects requires an exact runtime type. A class derived
		// from DestroyCardTrigger fails this test even though the parameter accepts it.
		if (object.ReferenceEquals(value.GetType(), typeof(DestroyCardTrigger)))
		{
		}
		else
		{
			// Throws instead of writing a derived object as its base. Read can only construct a
			// plain DestroyCardTrigger, so a subclass could not come back as itself.
			TypeModel.ThrowUnexpectedSubtype(typeof(DestroyCardTrigger), value.GetType());
		}
	}
	/// <summary>
	/// When value is non-null, the same reference is returned with nothing changed, so merging into
	/// an existing object keeps it. When value is null, a fresh DestroyCardTrigger is returned.
	/// </summary>
	private static DestroyCardTrigger Read(DestroyCardTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader yields the next field number, or zero at the end of the message, so the
		// loop runs once per field present. For an empty body it runs zero times.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// Only the first iteration can find value null, so at most one object is created
			// inside the loop.
			if (value == null)
			{
				DestroyCardTrigger created = new DestroyCardTrigger();
				// NoteObject registers the new object with the reader right after construction,
				// before any more of the stream is consumed.
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			// SkipField reads past the payload of whatever wire type the header announced. For
			// example, a varint under field 1 followed by a string under field 2 are both consumed
			// and dropped, and the reader is left at the next header.
			reader.SkipField();
		}
		// Handles the zero-field case, so an empty message still yields a registered
		// DestroyCardTrigger rather than null.
		if (value == null)
		{
			DestroyCardTrigger instance = new DestroyCardTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// An exact ExtraAttackTrigger produces no bytes here, and anything derived from it throws, as
	/// in the Write above.
	/// </summary>
	private static void Write(ExtraAttackTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(ExtraAttackTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ExtraAttackTrigger), value.GetType());
		}
	}
	/// <summary>
	/// Trace: given null and a body with fields 3 and 7, the first header creates and registers one
	/// ExtraAttackTrigger. Both fields are then skipped and that object is returned, so the block
	/// after the loop is not entered.
	/// </summary>
	private static ExtraAttackTrigger Read(ExtraAttackTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				ExtraAttackTrigger created = new ExtraAttackTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			ExtraAttackTrigger instance = new ExtraAttackTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// The parameter type admits subclasses, so this exact-type test is the only place on the write
	/// path where a HealTrigger subclass is caught.
	/// </summary>
	private static void Write(HealTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(HealTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(HealTrigger), value.GetType());
		}
	}
	/// <summary>
	/// Given an existing HealTrigger, the fields in the stream are skipped and the same object
	/// comes back unchanged, so any state it held before the call survives.
	/// </summary>
	private static HealTrigger Read(HealTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				HealTrigger created = new HealTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			HealTrigger instance = new HealTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// Because nothing is written, a LaneCombatStartTrigger is carried only by its presence. Read
	/// rebuilds it with its parameterless constructor, so whatever that constructor sets is all a
	/// read-back object holds.
	/// </summary>
	private static void Write(LaneCombatStartTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(LaneCombatStartTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(LaneCombatStartTrigger), value.GetType());
		}
	}
	private static LaneCombatStartTrigger Read(LaneCombatStartTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		// Any positive field number takes the same skip path, so no number is rejected and none is
		// applied.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				LaneCombatStartTrigger created = new LaneCombatStartTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			LaneCombatStartTrigger instance = new LaneCombatStartTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// Example: writing a plain CombatStartTrigger passes the check and returns. Passing an
	/// instance of a class derived from it reaches ThrowUnexpectedSubtype with both types named.
	/// </summary>
	private static void Write(CombatStartTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(CombatStartTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CombatStartTrigger), value.GetType());
		}
	}
	/// <summary>
	/// Called with null on a message with no fields, the first header read is zero, the loop exits
	/// at once, and the block after it creates and registers the returned CombatStartTrigger.
	/// </summary>
	private static CombatStartTrigger Read(CombatStartTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				CombatStartTrigger created = new CombatStartTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			CombatStartTrigger instance = new CombatStartTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// No field is written for CombatEndTrigger. The method's only effect is the exception raised
	/// for a subclass.
	/// </summary>
	private static void Write(CombatEndTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(CombatEndTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CombatEndTrigger), value.GetType());
		}
	}
	/// <summary>
	/// There are two creation sites so the object is registered as early as possible: inside the
	/// loop when fields are present, and after the loop when there are none.
	/// </summary>
	private static CombatEndTrigger Read(CombatEndTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				CombatEndTrigger created = new CombatEndTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			CombatEndTrigger instance = new CombatEndTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// Multishot has no members written here, so its serialized form is an empty message.
	/// </summary>
	private static void Write(Multishot value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(Multishot)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Multishot), value.GetType());
		}
	}
	/// <summary>
	/// Any content found in a Multishot message is skipped, so a body with five fields reads back
	/// the same as an empty one.
	/// </summary>
	private static Multishot Read(Multishot value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				Multishot created = new Multishot();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			Multishot instance = new Multishot();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// An exact TriggeredThisTurn writes nothing, and a subclass throws before the method returns.
	/// </summary>
	private static void Write(TriggeredThisTurn value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(TriggeredThisTurn)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TriggeredThisTurn), value.GetType());
		}
	}
	/// <summary>
	/// Returns the given TriggeredThisTurn or a new one. Either way, the caller gets the object
	/// NoteObject saw when one had to be created.
	/// </summary>
	private static TriggeredThisTurn Read(TriggeredThisTurn value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				TriggeredThisTurn created = new TriggeredThisTurn();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			TriggeredThisTurn instance = new TriggeredThisTurn();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// OncePerTurnCondition gets the same exact-type guard. The empty true branch is the success
	/// path.
	/// </summary>
	private static void Write(OncePerTurnCondition value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(OncePerTurnCondition)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(OncePerTurnCondition), value.GetType());
		}
	}
	/// <summary>
	/// Reading leaves an existing OncePerTurnCondition untouched, because the loop only skips.
	/// </summary>
	private static OncePerTurnCondition Read(OncePerTurnCondition value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				OncePerTurnCondition created = new OncePerTurnCondition();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			OncePerTurnCondition instance = new OncePerTurnCondition();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// Writes no field for TurnIntoGravestoneEffectDescriptor, so only its type check can fail.
	/// </summary>
	private static void Write(TurnIntoGravestoneEffectDescriptor value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(TurnIntoGravestoneEffectDescriptor)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TurnIntoGravestoneEffectDescriptor), value.GetType());
		}
	}
	/// <summary>
	/// With value null and three fields present, exactly one TurnIntoGravestoneEffectDescriptor is
	/// constructed, on the first field, and the remaining two are skipped against it.
	/// </summary>
	private static TurnIntoGravestoneEffectDescriptor Read(TurnIntoGravestoneEffectDescriptor value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				TurnIntoGravestoneEffectDescriptor created = new TurnIntoGravestoneEffectDescriptor();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			TurnIntoGravestoneEffectDescriptor instance = new TurnIntoGravestoneEffectDescriptor();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// ShuffleGravestonesEffectDescriptor is accepted only as itself. GetType on a null value
	/// throws before the check runs.
	/// </summary>
	private static void Write(ShuffleGravestonesEffectDescriptor value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(ShuffleGravestonesEffectDescriptor)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ShuffleGravestonesEffectDescriptor), value.GetType());
		}
	}
	/// <summary>
	/// NoteObject is called only when this method constructs the object, never for an instance that
	/// was passed in.
	/// </summary>
	private static ShuffleGravestonesEffectDescriptor Read(ShuffleGravestonesEffectDescriptor value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				ShuffleGravestonesEffectDescriptor created = new ShuffleGravestonesEffectDescriptor();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			ShuffleGravestonesEffectDescriptor instance = new ShuffleGravestonesEffectDescriptor();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// No bytes are produced for SurprisePhaseStartTrigger. The caller that framed the message
	/// decides how the empty body is laid out.
	/// </summary>
	private static void Write(SurprisePhaseStartTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(SurprisePhaseStartTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SurprisePhaseStartTrigger), value.GetType());
		}
	}
	/// <summary>
	/// Ends when ReadFieldHeader returns zero, so reading stops at the end of the current message.
	/// </summary>
	private static SurprisePhaseStartTrigger Read(SurprisePhaseStartTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				SurprisePhaseStartTrigger created = new SurprisePhaseStartTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			SurprisePhaseStartTrigger instance = new SurprisePhaseStartTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// TriggeredThisGame gets the same exact-type check and writes nothing.
	/// </summary>
	private static void Write(TriggeredThisGame value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(TriggeredThisGame)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TriggeredThisGame), value.GetType());
		}
	}
	/// <summary>
	/// Example: given an existing TriggeredThisGame and a body holding field 2, field 2 is skipped
	/// and the input object is returned as is.
	/// </summary>
	private static TriggeredThisGame Read(TriggeredThisGame value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				TriggeredThisGame created = new TriggeredThisGame();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			TriggeredThisGame instance = new TriggeredThisGame();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// Rejects subclasses of OncePerGameCondition and otherwise returns without writing.
	/// </summary>
	private static void Write(OncePerGameCondition value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(OncePerGameCondition)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(OncePerGameCondition), value.GetType());
		}
	}
	/// <summary>
	/// Creates an OncePerGameCondition only when none was supplied, once inside the loop or once
	/// after it, never twice.
	/// </summary>
	private static OncePerGameCondition Read(OncePerGameCondition value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				OncePerGameCondition created = new OncePerGameCondition();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			OncePerGameCondition instance = new OncePerGameCondition();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// An exact CanPlayFighterInSurprisePhase passes silently, and a derived type goes to
	/// ThrowUnexpectedSubtype.
	/// </summary>
	private static void Write(CanPlayFighterInSurprisePhase value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(CanPlayFighterInSurprisePhase)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CanPlayFighterInSurprisePhase), value.GetType());
		}
	}
	/// <summary>
	/// All fields are consumed with SkipField, so CanPlayFighterInSurprisePhase takes no values
	/// from the stream.
	/// </summary>
	private static CanPlayFighterInSurprisePhase Read(CanPlayFighterInSurprisePhase value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				CanPlayFighterInSurprisePhase created = new CanPlayFighterInSurprisePhase();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			CanPlayFighterInSurprisePhase instance = new CanPlayFighterInSurprisePhase();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// DamageEffectRedirector writes no members, so two instances produce identical output.
	/// </summary>
	private static void Write(DamageEffectRedirector value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(DamageEffectRedirector)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DamageEffectRedirector), value.GetType());
		}
	}
	/// <summary>
	/// With null input on an empty message, the loop body never runs and the method returns the
	/// instance built after the loop.
	/// </summary>
	private static DamageEffectRedirector Read(DamageEffectRedirector value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				DamageEffectRedirector created = new DamageEffectRedirector();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			DamageEffectRedirector instance = new DamageEffectRedirector();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// MoveTrigger needs an exact type match, since the read side rebuilds nothing but a plain
	/// MoveTrigger.
	/// </summary>
	private static void Write(MoveTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(MoveTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(MoveTrigger), value.GetType());
		}
	}
	/// <summary>
	/// The returned MoveTrigger is either the argument or a newly constructed and registered
	/// instance.
	/// </summary>
	private static MoveTrigger Read(MoveTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				MoveTrigger created = new MoveTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			MoveTrigger instance = new MoveTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// Takes the type name DiesWhenDrawingOnEmpyDeck as it stands. An exact instance writes nothing
	/// and a subclass throws.
	/// </summary>
	private static void Write(DiesWhenDrawingOnEmpyDeck value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(DiesWhenDrawingOnEmpyDeck)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DiesWhenDrawingOnEmpyDeck), value.GetType());
		}
	}
	/// <summary>
	/// Skips each field in the message and supplies a DiesWhenDrawingOnEmpyDeck when none was
	/// given.
	/// </summary>
	private static DiesWhenDrawingOnEmpyDeck Read(DiesWhenDrawingOnEmpyDeck value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				DiesWhenDrawingOnEmpyDeck created = new DiesWhenDrawingOnEmpyDeck();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			DiesWhenDrawingOnEmpyDeck instance = new DiesWhenDrawingOnEmpyDeck();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// SuperBlockCard is written as an empty body once its runtime type matches exactly.
	/// </summary>
	private static void Write(SuperBlockCard value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(SuperBlockCard)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SuperBlockCard), value.GetType());
		}
	}
	/// <summary>
	/// A non-null SuperBlockCard argument is not re-registered with NoteObject. Only objects built
	/// here are noted.
	/// </summary>
	private static SuperBlockCard Read(SuperBlockCard value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				SuperBlockCard created = new SuperBlockCard();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			SuperBlockCard instance = new SuperBlockCard();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// TurnInterruptTimer has no fields written here, so only its presence is carried.
	/// </summary>
	private static void Write(TurnInterruptTimer value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(TurnInterruptTimer)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TurnInterruptTimer), value.GetType());
		}
	}
	/// <summary>
	/// Any field present is skipped, so a TurnInterruptTimer read back holds only what its
	/// constructor sets.
	/// </summary>
	private static TurnInterruptTimer Read(TurnInterruptTimer value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				TurnInterruptTimer created = new TurnInterruptTimer();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			TurnInterruptTimer instance = new TurnInterruptTimer();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// TimedTurns gets the same exact-type rule as the methods above.
	/// </summary>
	private static void Write(TimedTurns value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(TimedTurns)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TimedTurns), value.GetType());
		}
	}
	/// <summary>
	/// The loop body creates TimedTurns lazily, on the first field seen, and skips that field in
	/// the same iteration.
	/// </summary>
	private static TimedTurns Read(TimedTurns value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				TimedTurns created = new TimedTurns();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			TimedTurns instance = new TimedTurns();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// An exact Dead writes nothing, and a subclass of Dead throws.
	/// </summary>
	private static void Write(Dead value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(Dead)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Dead), value.GetType());
		}
	}
	/// <summary>
	/// Returns a Dead instance in both cases, the given one or a new registered one, and never
	/// null.
	/// </summary>
	private static Dead Read(Dead value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				Dead created = new Dead();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			Dead instance = new Dead();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// Triggered is checked by exact type only. The writer is not touched on either branch.
	/// </summary>
	private static void Write(Triggered value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(Triggered)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Triggered), value.GetType());
		}
	}
	/// <summary>
	/// Unknown and known field numbers alike are skipped, so Triggered reads the same for any body.
	/// </summary>
	private static Triggered Read(Triggered value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				Triggered created = new Triggered();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			Triggered instance = new Triggered();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// BoardAbility passes when its runtime type is exactly BoardAbility and writes no members.
	/// </summary>
	private static void Write(BoardAbility value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(BoardAbility)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BoardAbility), value.GetType());
		}
	}
	/// <summary>
	/// Builds a BoardAbility when none was passed, registering it with the reader before returning
	/// it.
	/// </summary>
	private static BoardAbility Read(BoardAbility value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				BoardAbility created = new BoardAbility();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			BoardAbility instance = new BoardAbility();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// PrimarySuperpower gets the exact-type guard. A derived instance stops here with an
	/// exception.
	/// </summary>
	private static void Write(PrimarySuperpower value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(PrimarySuperpower)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PrimarySuperpower), value.GetType());
		}
	}
	/// <summary>
	/// Skips every field, so the returned PrimarySuperpower reflects only its construction or its
	/// prior state.
	/// </summary>
	private static PrimarySuperpower Read(PrimarySuperpower value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				PrimarySuperpower created = new PrimarySuperpower();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			PrimarySuperpower instance = new PrimarySuperpower();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
	/// <summary>
	/// RevealPhaseEndTrigger is written as an empty body, and subclasses are rejected.
	/// </summary>
	private static void Write(RevealPhaseEndTrigger value, global::ProtoBuf.ProtoWriter writer)
	{
		if (object.ReferenceEquals(value.GetType(), typeof(RevealPhaseEndTrigger)))
		{
		}
		else
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RevealPhaseEndTrigger), value.GetType());
		}
	}
	/// <summary>
	/// Consumes the whole RevealPhaseEndTrigger message and returns the given or newly created
	/// instance.
	/// </summary>
	private static RevealPhaseEndTrigger Read(RevealPhaseEndTrigger value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				RevealPhaseEndTrigger created = new RevealPhaseEndTrigger();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		if (value == null)
		{
			RevealPhaseEndTrigger instance = new RevealPhaseEndTrigger();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
			value = instance;
		}
		return value;
	}
}
