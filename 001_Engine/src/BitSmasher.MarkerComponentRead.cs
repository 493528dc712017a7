/*
 * Reads one MarkerComponent message from a protobuf-net ProtoReader and picks its concrete subtype
 * from the field numbers it meets. Each field number with a case carries a length-delimited
 * sub-message for one type. When such a field arrives, the current object is replaced by an
 * instance of that type, with its state carried across by ProtoReader.Merge, and the Read overload
 * for that type fills it between StartSubItem and EndSubItem. Field numbers without a case are
 * skipped, after making sure a base MarkerComponent exists. The loop stops when ReadFieldHeader
 * returns zero or less, and the method returns a non-null object: a plain MarkerComponent when
 * nothing chose a subtype.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine.Components;

	public sealed partial class BitSmasher : TypeModel
	{
		/// <summary>
		/// Takes an object to merge into, or null to let the stream decide what to create. Returns
		/// the object actually filled, which can differ in both identity and type from the
		/// argument, so callers must use the return value and not the reference they passed in.
		/// </summary>
		static MarkerComponent Read(MarkerComponent instance, ProtoReader source)
		{
			// Holds the number from the current field header, which decides which case, if any,
			// handles the field.
			int fieldNumber;
			// ReadFieldHeader returns the next field number at the reader's current level and zero
			// at the end of the message or sub-item the reader is bounded to. The loop therefore
			// reads only this MarkerComponent's fields and stops at its end without touching the
			// parent message's fields.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				// Declared once and reused by every case. It holds what StartSubItem returns, and
				// that exact value has to be handed to the matching EndSubItem.
				SubItemToken token;
				// Each case names one type. Field numbers with no case (2, 3, 9, 15, 40, 56, 57,
				// 64 and anything above 74) leave the switch and reach the skip path below it.
				switch (fieldNumber)
				{
					// Field 1 carries a Burst. Every later case repeats these same steps with its
					// own type and number, so a change to the pattern has to be made in every
					// case.
					case 1:
						{
							// `is` binds tighter than `==`, so this reads (instance is Burst) ==
							// false. A null instance skips the conversion because nothing has been
							// read yet and there is no state to carry over. An instance that
							// already is a Burst, for example from an earlier field 1 in this
							// message or one passed in by the caller, is kept and read into again.
							if (instance != null && instance is Burst == false)
							{
								// The new Burst replaces an instance of another type, such as a
								// plain MarkerComponent made for an unmatched field or a different
								// subtype chosen by an earlier field.
								var created = new Burst();
								// NoteObject registers the new object with the reader's object
								// tracking before any of its fields are read, so that tracking
								// refers to this object and not to the one it replaces.
								ProtoReader.NoteObject(created, source);
								// Merge carries the state held by the old instance onto the new
								// Burst and returns that target, so fields read before this
								// subtype field are not lost. The cast back keeps the variable at
								// its declared base type.
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							// This cast holds in every path: instance is null, already a Burst or
							// a derived type, or the Burst just created. A null instance is still
							// null after the cast.
							var inst = (Burst)instance;
							// StartSubItem opens the length-delimited payload of field 1 and
							// bounds the reader to it, so the nested Read sees only that payload's
							// fields and its own ReadFieldHeader returns zero at the payload's
							// end.
							token = ProtoReader.StartSubItem(source);
							// Overload resolution goes by the static type of inst, so this calls
							// the Read overload declared for Burst and not this method. A null
							// inst is passed straight through when no object exists yet. The
							// result is kept because that overload may return a different object
							// than it was given.
							inst = Read(inst, source);
							// EndSubItem takes the same token and must run after the nested Read.
							// It closes the sub-message and restores the reader to this message's
							// bounds, so the outer loop's next ReadFieldHeader reads this
							// message's next field.
							ProtoReader.EndSubItem(token, source);
							// Storing the result back into instance means later fields in this
							// message, including a repeated field 1, keep merging into the same
							// object.
							instance = (MarkerComponent)inst;
							// continue goes back to the header loop and bypasses the SkipField
							// below. The sub-message has already been consumed, so skipping here
							// would read past data that belongs to the next field.
							continue;
						}
					// Field 4 carries a WaterTerrain. Trace with a null instance: a field-4 header
					// skips the conversion, null is cast to WaterTerrain, and the WaterTerrain
					// overload reads the payload, its result becoming instance for the rest of the
					// loop.
					case 4:
						{
							if (instance != null && instance is WaterTerrain == false)
							{
								var created = new WaterTerrain();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (WaterTerrain)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 5, Aquatic. Suppose the caller passes a WaterTerrain and the stream
					// holds field 5. If Aquatic is not in that object's hierarchy, a new Aquatic
					// is created and filled through Merge, and the caller's WaterTerrain is not
					// the object returned.
					case 5:
						{
							if (instance != null && instance is Aquatic == false)
							{
								var created = new Aquatic();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Aquatic)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 6:
						{
							if (instance != null && instance is Continuous == false)
							{
								var created = new Continuous();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Continuous)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 7:
						{
							if (instance != null && instance is DestroyCardEffectDescriptor == false)
							{
								var created = new DestroyCardEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DestroyCardEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 8:
						{
							if (instance != null && instance is DiscardFromPlayTrigger == false)
							{
								var created = new DiscardFromPlayTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DiscardFromPlayTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 10. Number 9 has no case and is skipped like any other unmatched
					// field.
					case 10:
						{
							if (instance != null && instance is ExtraAttackEffectDescriptor == false)
							{
								var created = new ExtraAttackEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (ExtraAttackEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 11:
						{
							if (instance != null && instance is FaceDown == false)
							{
								var created = new FaceDown();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (FaceDown)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 12:
						{
							if (instance != null && instance is GrassTerrain == false)
							{
								var created = new GrassTerrain();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (GrassTerrain)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 13:
						{
							if (instance != null && instance is HighgroundTerrain == false)
							{
								var created = new HighgroundTerrain();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (HighgroundTerrain)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 14:
						{
							if (instance != null && instance is MoveCardToLanesEffectDescriptor == false)
							{
								var created = new MoveCardToLanesEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (MoveCardToLanesEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 16. Number 15 has no case; from 16 through 39 every number has one.
					case 16:
						{
							if (instance != null && instance is Plants == false)
							{
								var created = new Plants();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Plants)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 17 reads a Player with the same steps as every other case; the steps
					// do not change with the chosen type.
					case 17:
						{
							if (instance != null && instance is Player == false)
							{
								var created = new Player();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Player)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 18:
						{
							if (instance != null && instance is PlaysFaceDown == false)
							{
								var created = new PlaysFaceDown();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (PlaysFaceDown)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 19:
						{
							if (instance != null && instance is PlayTrigger == false)
							{
								var created = new PlayTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (PlayTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 20:
						{
							if (instance != null && instance is ReturnCardToPlayersDeckEffectDescriptor == false)
							{
								var created = new ReturnCardToPlayersDeckEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (ReturnCardToPlayersDeckEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 21:
						{
							if (instance != null && instance is RevealTrigger == false)
							{
								var created = new RevealTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (RevealTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Trace of field 11 followed by field 22 in one message. After field 11,
					// instance is a FaceDown. Unless that object also passes `is Slowed`, field 22
					// creates a Slowed and merges the FaceDown's state onto it. The last subtype
					// field that forces a conversion decides the returned type.
					case 22:
						{
							if (instance != null && instance is Slowed == false)
							{
								var created = new Slowed();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Slowed)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 23:
						{
							if (instance != null && instance is SlowEffectDescriptor == false)
							{
								var created = new SlowEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (SlowEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 24:
						{
							if (instance != null && instance is SuperpowerPoolElement == false)
							{
								var created = new SuperpowerPoolElement();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (SuperpowerPoolElement)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 25:
						{
							if (instance != null && instance is Surprise == false)
							{
								var created = new Surprise();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Surprise)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 26:
						{
							if (instance != null && instance is TargetedEffectComponent == false)
							{
								var created = new TargetedEffectComponent();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TargetedEffectComponent)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 27:
						{
							if (instance != null && instance is TargetsCardAndLaneComponent == false)
							{
								var created = new TargetsCardAndLaneComponent();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TargetsCardAndLaneComponent)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 28:
						{
							if (instance != null && instance is Zombies == false)
							{
								var created = new Zombies();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Zombies)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Because `is` also matches derived types, an instance whose type derives from
					// Superpower passes this test and is kept as is. Whether field 29 replaces an
					// existing object therefore depends on that object's class hierarchy.
					case 29:
						{
							if (instance != null && instance is Superpower == false)
							{
								var created = new Superpower();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Superpower)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 30:
						{
							if (instance != null && instance is FreeSunCost == false)
							{
								var created = new FreeSunCost();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (FreeSunCost)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 31:
						{
							if (instance != null && instance is Teamup == false)
							{
								var created = new Teamup();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Teamup)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 32:
						{
							if (instance != null && instance is TurnStartTrigger == false)
							{
								var created = new TurnStartTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TurnStartTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 33:
						{
							if (instance != null && instance is ReturnToHandFromPlayEffectDescriptor == false)
							{
								var created = new ReturnToHandFromPlayEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (ReturnToHandFromPlayEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 34:
						{
							if (instance != null && instance is Unplayable == false)
							{
								var created = new Unplayable();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Unplayable)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// If the caller passes a Mulligan and the stream holds field 35, no new object
					// is made. The nested Read fills the caller's object in place, and that same
					// reference comes back unless the Mulligan overload returns another.
					case 35:
						{
							if (instance != null && instance is Mulligan == false)
							{
								var created = new Mulligan();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Mulligan)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 36:
						{
							if (instance != null && instance is InitialDraw == false)
							{
								var created = new InitialDraw();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (InitialDraw)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 37:
						{
							if (instance != null && instance is DamageTrigger == false)
							{
								var created = new DamageTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DamageTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 38:
						{
							if (instance != null && instance is DeadlyDamage == false)
							{
								var created = new DeadlyDamage();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DeadlyDamage)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 39:
						{
							if (instance != null && instance is MarkedForDeath == false)
							{
								var created = new MarkedForDeath();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (MarkedForDeath)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 41. Number 40 has no case and goes to the skip path.
					case 41:
						{
							if (instance != null && instance is LaneCombatEndTrigger == false)
							{
								var created = new LaneCombatEndTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (LaneCombatEndTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 42:
						{
							if (instance != null && instance is DrawCardTrigger == false)
							{
								var created = new DrawCardTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DrawCardTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 43:
						{
							if (instance != null && instance is BuffTrigger == false)
							{
								var created = new BuffTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (BuffTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 44:
						{
							if (instance != null && instance is CreateInFront == false)
							{
								var created = new CreateInFront();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (CreateInFront)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 45:
						{
							if (instance != null && instance is SlowedTrigger == false)
							{
								var created = new SlowedTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (SlowedTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 46:
						{
							if (instance != null && instance is DestroyCardTrigger == false)
							{
								var created = new DestroyCardTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DestroyCardTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 47:
						{
							if (instance != null && instance is ExtraAttackTrigger == false)
							{
								var created = new ExtraAttackTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (ExtraAttackTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 48:
						{
							if (instance != null && instance is HealTrigger == false)
							{
								var created = new HealTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (HealTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 49:
						{
							if (instance != null && instance is LaneCombatStartTrigger == false)
							{
								var created = new LaneCombatStartTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (LaneCombatStartTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 50:
						{
							if (instance != null && instance is CombatStartTrigger == false)
							{
								var created = new CombatStartTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (CombatStartTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 51:
						{
							if (instance != null && instance is CombatEndTrigger == false)
							{
								var created = new CombatEndTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (CombatEndTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 52:
						{
							if (instance != null && instance is Multishot == false)
							{
								var created = new Multishot();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Multishot)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 53:
						{
							if (instance != null && instance is TriggeredThisTurn == false)
							{
								var created = new TriggeredThisTurn();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TriggeredThisTurn)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 54:
						{
							if (instance != null && instance is OncePerTurnCondition == false)
							{
								var created = new OncePerTurnCondition();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (OncePerTurnCondition)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 55:
						{
							if (instance != null && instance is TurnIntoGravestoneEffectDescriptor == false)
							{
								var created = new TurnIntoGravestoneEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TurnIntoGravestoneEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 58. Numbers 56 and 57 have no case and are skipped.
					case 58:
						{
							if (instance != null && instance is ShuffleGravestonesEffectDescriptor == false)
							{
								var created = new ShuffleGravestonesEffectDescriptor();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (ShuffleGravestonesEffectDescriptor)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 59:
						{
							if (instance != null && instance is SurprisePhaseStartTrigger == false)
							{
								var created = new SurprisePhaseStartTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (SurprisePhaseStartTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 60:
						{
							if (instance != null && instance is TriggeredThisGame == false)
							{
								var created = new TriggeredThisGame();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TriggeredThisGame)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 61:
						{
							if (instance != null && instance is OncePerGameCondition == false)
							{
								var created = new OncePerGameCondition();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (OncePerGameCondition)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 62:
						{
							if (instance != null && instance is CanPlayFighterInSurprisePhase == false)
							{
								var created = new CanPlayFighterInSurprisePhase();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (CanPlayFighterInSurprisePhase)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 63:
						{
							if (instance != null && instance is DamageEffectRedirector == false)
							{
								var created = new DamageEffectRedirector();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DamageEffectRedirector)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 65. Number 64 has no case; from 65 through 74 every number has one.
					case 65:
						{
							if (instance != null && instance is MoveTrigger == false)
							{
								var created = new MoveTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (MoveTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 66:
						{
							if (instance != null && instance is DiesWhenDrawingOnEmpyDeck == false)
							{
								var created = new DiesWhenDrawingOnEmpyDeck();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (DiesWhenDrawingOnEmpyDeck)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 67:
						{
							if (instance != null && instance is SuperBlockCard == false)
							{
								var created = new SuperBlockCard();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (SuperBlockCard)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 68:
						{
							if (instance != null && instance is TurnInterruptTimer == false)
							{
								var created = new TurnInterruptTimer();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TurnInterruptTimer)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 69:
						{
							if (instance != null && instance is TimedTurns == false)
							{
								var created = new TimedTurns();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (TimedTurns)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 70:
						{
							if (instance != null && instance is Dead == false)
							{
								var created = new Dead();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Dead)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 71:
						{
							if (instance != null && instance is Triggered == false)
							{
								var created = new Triggered();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (Triggered)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 72:
						{
							if (instance != null && instance is BoardAbility == false)
							{
								var created = new BoardAbility();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (BoardAbility)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					case 73:
						{
							if (instance != null && instance is PrimarySuperpower == false)
							{
								var created = new PrimarySuperpower();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (PrimarySuperpower)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
					// Field 74 is the highest number with a case. Any larger field number falls to
					// the skip path below.
					case 74:
						{
							if (instance != null && instance is RevealPhaseEndTrigger == false)
							{
								var created = new RevealPhaseEndTrigger();
								ProtoReader.NoteObject(created, source);
								instance = (MarkerComponent)ProtoReader.Merge(source, instance, created);
							}
							var inst = (RevealPhaseEndTrigger)instance;
							token = ProtoReader.StartSubItem(source);
							inst = Read(inst, source);
							ProtoReader.EndSubItem(token, source);
							instance = (MarkerComponent)inst;
							continue;
						}
				}
				// Reached only for field numbers with no case. A base MarkerComponent is created
				// before skipping so that a message made only of unmatched fields still yields an
				// object. A later subtype field then converts it through Merge like any other
				// existing instance.
				if (instance == null)
				{
					var obj = new MarkerComponent();
					// Registered with the reader's object tracking, the same way the subtype cases
					// register their new objects.
					ProtoReader.NoteObject(obj, source);
					// Once this is set, later subtype fields find a non-null instance that fails
					// their `is` test and take the create-and-Merge path.
					instance = obj;
				}
				// SkipField discards the unmatched field's value according to its wire type. This
				// keeps the reader aligned on the next header so the loop can carry on.
				source.SkipField();
			}
			// Covers an empty message, where the loop body never ran, and a subtype overload that
			// returned null. Example: the caller passes null and the sub-message has no fields, so
			// ReadFieldHeader returns zero at once and a fresh plain MarkerComponent is returned.
			if (instance == null)
			{
				var obj = new MarkerComponent();
				ProtoReader.NoteObject(obj, source);
				instance = obj;
			}
			// The result may be the caller's object, a replacement subtype object produced through
			// Merge, or a newly created base object.
			return instance;
		}
	}
