/*
 * Serializes an abstract-style MarkerComponent value as a protobuf sub-message that carries its
 * concrete subtype. The Write method tests the object against a fixed list of subtypes, in order.
 * On the first match it writes a length-delimited field whose field number identifies that
 * subtype. It then hands the object to the Write overload for that subtype, which fills in the
 * nested content, and closes the nested block. An object whose exact type is MarkerComponent
 * produces no output. A null argument, or a subtype not in the list, ends in an exception.
 */
using System;

public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Each branch below writes a key, opens a nested block on b, delegates the body to a
	/// subtype-specific Write, and closes the block, in that order. The key and block must come
	/// before the delegated call, because the nested fields are what the length prefix measures.
	/// The final return in each branch stops later tests from also running. Apart from the subtype
	/// tag and its length prefix, every byte written comes from the delegated overload. This method
	/// itself writes no field of MarkerComponent.
	/// </summary>
	private static void Write(BravoNor.Engine.Components.MarkerComponent a, ProtoBuf.ProtoWriter b)
	{
		// Each branch pairs an "as" cast with an "is" test on the same type. The cast yields null
		// when the type does not match, but the local is only read inside its own branch, where
		// the test has already passed. The static type of the local decides which Write overload
		// the inner call binds to at compile time.
		BravoNor.Engine.Components.Burst burst = a as BravoNor.Engine.Components.Burst;
		// "is" also succeeds for classes derived from the tested type, so the tests act as an
		// ordered chain and the first match wins. If one listed type derives from another listed
		// type that is tested earlier, the derived objects are encoded under the earlier field
		// number. Adding or moving a branch therefore changes the output for any such pair.
		if (a is BravoNor.Engine.Components.Burst)
		{
			// The protobuf key is (field number << 3) | wire type, and WireType.String is wire
			// type 2. Here that gives (1 << 3) | 2 = 10, a single byte 0x0A, which the output uses
			// to identify a Burst.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			// StartSubItem opens a length-delimited region on b and returns a token for that
			// region. The instance argument is passed as null rather than the object being
			// written.
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			// The nested fields of the Burst are written through this overload while the sub-item
			// opened above is still open.
			Write(burst, b);
			// EndSubItem must get the token from the matching StartSubItem, so that the length
			// prefix covers exactly the bytes written in between. If the inner Write emits
			// nothing, the block still appears as the key plus a zero length, for example 0A 00
			// for field 1.
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			// Returning here guarantees that exactly one subtype tag is written for a matching
			// object.
			return;
		}
		BravoNor.Engine.Components.WaterTerrain waterTerrain = a as BravoNor.Engine.Components.WaterTerrain;
		if (a is BravoNor.Engine.Components.WaterTerrain)
		{
			// Field numbers jump from 1 to 4 here, so 2 and 3 are not produced by this method. The
			// key is (4 << 3) | 2 = 34, still a single byte.
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(waterTerrain, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Aquatic aquatic = a as BravoNor.Engine.Components.Aquatic;
		if (a is BravoNor.Engine.Components.Aquatic)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(aquatic, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Continuous continuous = a as BravoNor.Engine.Components.Continuous;
		if (a is BravoNor.Engine.Components.Continuous)
		{
			// Field numbers from 1 to 15 produce a single-byte key, because (15 << 3) | 2 = 122 is
			// below 128. Numbers from 16 upward need a two-byte varint key.
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(continuous, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.DestroyCardEffectDescriptor destroyCardEffectDescriptor = a as BravoNor.Engine.Components.DestroyCardEffectDescriptor;
		if (a is BravoNor.Engine.Components.DestroyCardEffectDescriptor)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(destroyCardEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.DiscardFromPlayTrigger discardFromPlayTrigger = a as BravoNor.Engine.Components.DiscardFromPlayTrigger;
		if (a is BravoNor.Engine.Components.DiscardFromPlayTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(discardFromPlayTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.ExtraAttackEffectDescriptor extraAttackEffectDescriptor = a as BravoNor.Engine.Components.ExtraAttackEffectDescriptor;
		if (a is BravoNor.Engine.Components.ExtraAttackEffectDescriptor)
		{
			// The numbering skips 9 between DiscardFromPlayTrigger (8) and
			// ExtraAttackEffectDescriptor (10).
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(extraAttackEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.FaceDown faceDown = a as BravoNor.Engine.Components.FaceDown;
		if (a is BravoNor.Engine.Components.FaceDown)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(faceDown, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.GrassTerrain grassTerrain = a as BravoNor.Engine.Components.GrassTerrain;
		if (a is BravoNor.Engine.Components.GrassTerrain)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(grassTerrain, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.HighgroundTerrain highgroundTerrain = a as BravoNor.Engine.Components.HighgroundTerrain;
		if (a is BravoNor.Engine.Components.HighgroundTerrain)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(highgroundTerrain, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor moveCardToLanesEffectDescriptor = a as BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor;
		if (a is BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor)
		{
			// Field 14 gives the key (14 << 3) | 2 = 114, which is still one byte.
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(moveCardToLanesEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Plants plants = a as BravoNor.Engine.Components.Plants;
		if (a is BravoNor.Engine.Components.Plants)
		{
			// Field 15 is skipped. This is the first branch with a two-byte key: (16 << 3) | 2 =
			// 130, encoded as the varint bytes 0x82 0x01.
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(plants, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Player player = a as BravoNor.Engine.Components.Player;
		if (a is BravoNor.Engine.Components.Player)
		{
			// Player is one of the listed subtypes and, like every other branch, is written as a
			// nested message under its own field number, here 17.
			ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(player, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.PlaysFaceDown playsFaceDown = a as BravoNor.Engine.Components.PlaysFaceDown;
		if (a is BravoNor.Engine.Components.PlaysFaceDown)
		{
			// PlaysFaceDown (18) is a separate type from FaceDown (11), and each has its own
			// branch. An object matches the first of the two it is assignable to.
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(playsFaceDown, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.PlayTrigger playTrigger = a as BravoNor.Engine.Components.PlayTrigger;
		if (a is BravoNor.Engine.Components.PlayTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(playTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor returnCardToPlayersDeckEffectDescriptor = a as BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor;
		if (a is BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(returnCardToPlayersDeckEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.RevealTrigger revealTrigger = a as BravoNor.Engine.Components.RevealTrigger;
		if (a is BravoNor.Engine.Components.RevealTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(revealTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Slowed slowed = a as BravoNor.Engine.Components.Slowed;
		if (a is BravoNor.Engine.Components.Slowed)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(slowed, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.SlowEffectDescriptor slowEffectDescriptor = a as BravoNor.Engine.Components.SlowEffectDescriptor;
		if (a is BravoNor.Engine.Components.SlowEffectDescriptor)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(slowEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.SuperpowerPoolElement superpowerPoolElement = a as BravoNor.Engine.Components.SuperpowerPoolElement;
		if (a is BravoNor.Engine.Components.SuperpowerPoolElement)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(superpowerPoolElement, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Surprise surprise = a as BravoNor.Engine.Components.Surprise;
		if (a is BravoNor.Engine.Components.Surprise)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(surprise, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TargetedEffectComponent targetedEffectComponent = a as BravoNor.Engine.Components.TargetedEffectComponent;
		if (a is BravoNor.Engine.Components.TargetedEffectComponent)
		{
			// TargetedEffectComponent is tested here, after the specific effect descriptors above
			// it. Any object that matched an earlier test never reaches this branch.
			ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(targetedEffectComponent, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TargetsCardAndLaneComponent targetsCardAndLaneComponent = a as BravoNor.Engine.Components.TargetsCardAndLaneComponent;
		if (a is BravoNor.Engine.Components.TargetsCardAndLaneComponent)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(targetsCardAndLaneComponent, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Zombies zombies = a as BravoNor.Engine.Components.Zombies;
		if (a is BravoNor.Engine.Components.Zombies)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(zombies, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Superpower superpower = a as BravoNor.Engine.Components.Superpower;
		if (a is BravoNor.Engine.Components.Superpower)
		{
			// Superpower is tested at field 29, well before PrimarySuperpower at field 73. If the
			// type hierarchy ever made PrimarySuperpower a Superpower, this earlier branch would
			// take those objects.
			ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(superpower, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.FreeSunCost freeSunCost = a as BravoNor.Engine.Components.FreeSunCost;
		if (a is BravoNor.Engine.Components.FreeSunCost)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(freeSunCost, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Teamup teamup = a as BravoNor.Engine.Components.Teamup;
		if (a is BravoNor.Engine.Components.Teamup)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(teamup, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TurnStartTrigger turnStartTrigger = a as BravoNor.Engine.Components.TurnStartTrigger;
		if (a is BravoNor.Engine.Components.TurnStartTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(turnStartTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor returnToHandFromPlayEffectDescriptor = a as BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor;
		if (a is BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(returnToHandFromPlayEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Unplayable unplayable = a as BravoNor.Engine.Components.Unplayable;
		if (a is BravoNor.Engine.Components.Unplayable)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(unplayable, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Mulligan mulligan = a as BravoNor.Engine.Components.Mulligan;
		if (a is BravoNor.Engine.Components.Mulligan)
		{
			// Mulligan (35) and InitialDraw (36) are consecutive numbers, each with its own nested
			// block.
			ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(mulligan, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.InitialDraw initialDraw = a as BravoNor.Engine.Components.InitialDraw;
		if (a is BravoNor.Engine.Components.InitialDraw)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(initialDraw, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.DamageTrigger damageTrigger = a as BravoNor.Engine.Components.DamageTrigger;
		if (a is BravoNor.Engine.Components.DamageTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(damageTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.DeadlyDamage deadlyDamage = a as BravoNor.Engine.Components.DeadlyDamage;
		if (a is BravoNor.Engine.Components.DeadlyDamage)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(38, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(deadlyDamage, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.MarkedForDeath markedForDeath = a as BravoNor.Engine.Components.MarkedForDeath;
		if (a is BravoNor.Engine.Components.MarkedForDeath)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(39, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(markedForDeath, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.LaneCombatEndTrigger laneCombatEndTrigger = a as BravoNor.Engine.Components.LaneCombatEndTrigger;
		if (a is BravoNor.Engine.Components.LaneCombatEndTrigger)
		{
			// Field 40 is skipped between MarkedForDeath (39) and LaneCombatEndTrigger (41).
			ProtoBuf.ProtoWriter.WriteFieldHeader(41, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(laneCombatEndTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.DrawCardTrigger drawCardTrigger = a as BravoNor.Engine.Components.DrawCardTrigger;
		if (a is BravoNor.Engine.Components.DrawCardTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(42, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(drawCardTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.BuffTrigger buffTrigger = a as BravoNor.Engine.Components.BuffTrigger;
		if (a is BravoNor.Engine.Components.BuffTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(43, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(buffTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.CreateInFront createInFront = a as BravoNor.Engine.Components.CreateInFront;
		if (a is BravoNor.Engine.Components.CreateInFront)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(44, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(createInFront, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.SlowedTrigger slowedTrigger = a as BravoNor.Engine.Components.SlowedTrigger;
		if (a is BravoNor.Engine.Components.SlowedTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(45, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(slowedTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.DestroyCardTrigger destroyCardTrigger = a as BravoNor.Engine.Components.DestroyCardTrigger;
		if (a is BravoNor.Engine.Components.DestroyCardTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(46, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(destroyCardTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.ExtraAttackTrigger extraAttackTrigger = a as BravoNor.Engine.Components.ExtraAttackTrigger;
		if (a is BravoNor.Engine.Components.ExtraAttackTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(47, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(extraAttackTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.HealTrigger healTrigger = a as BravoNor.Engine.Components.HealTrigger;
		if (a is BravoNor.Engine.Components.HealTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(48, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(healTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.LaneCombatStartTrigger laneCombatStartTrigger = a as BravoNor.Engine.Components.LaneCombatStartTrigger;
		if (a is BravoNor.Engine.Components.LaneCombatStartTrigger)
		{
			// The lane-level combat triggers (41 and 49) and the combat-wide triggers (50 and 51)
			// are distinct types with distinct field numbers. The chain treats them as unrelated
			// unless one derives from another.
			ProtoBuf.ProtoWriter.WriteFieldHeader(49, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(laneCombatStartTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.CombatStartTrigger combatStartTrigger = a as BravoNor.Engine.Components.CombatStartTrigger;
		if (a is BravoNor.Engine.Components.CombatStartTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(50, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(combatStartTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.CombatEndTrigger combatEndTrigger = a as BravoNor.Engine.Components.CombatEndTrigger;
		if (a is BravoNor.Engine.Components.CombatEndTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(51, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(combatEndTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Multishot multishot = a as BravoNor.Engine.Components.Multishot;
		if (a is BravoNor.Engine.Components.Multishot)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(52, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(multishot, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TriggeredThisTurn triggeredThisTurn = a as BravoNor.Engine.Components.TriggeredThisTurn;
		if (a is BravoNor.Engine.Components.TriggeredThisTurn)
		{
			// TriggeredThisTurn (53) and TriggeredThisGame (60) are written the same way, under
			// different numbers. Triggered (71) is tested later than both.
			ProtoBuf.ProtoWriter.WriteFieldHeader(53, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(triggeredThisTurn, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.OncePerTurnCondition oncePerTurnCondition = a as BravoNor.Engine.Components.OncePerTurnCondition;
		if (a is BravoNor.Engine.Components.OncePerTurnCondition)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(54, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(oncePerTurnCondition, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor turnIntoGravestoneEffectDescriptor = a as BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor;
		if (a is BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(55, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(turnIntoGravestoneEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor shuffleGravestonesEffectDescriptor = a as BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor;
		if (a is BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor)
		{
			// Fields 56 and 57 are skipped, so ShuffleGravestonesEffectDescriptor follows
			// TurnIntoGravestoneEffectDescriptor directly in the chain.
			ProtoBuf.ProtoWriter.WriteFieldHeader(58, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(shuffleGravestonesEffectDescriptor, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.SurprisePhaseStartTrigger surprisePhaseStartTrigger = a as BravoNor.Engine.Components.SurprisePhaseStartTrigger;
		if (a is BravoNor.Engine.Components.SurprisePhaseStartTrigger)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(59, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(surprisePhaseStartTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TriggeredThisGame triggeredThisGame = a as BravoNor.Engine.Components.TriggeredThisGame;
		if (a is BravoNor.Engine.Components.TriggeredThisGame)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(60, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(triggeredThisGame, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.OncePerGameCondition oncePerGameCondition = a as BravoNor.Engine.Components.OncePerGameCondition;
		if (a is BravoNor.Engine.Components.OncePerGameCondition)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(61, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(oncePerGameCondition, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.CanPlayFighterInSurprisePhase canPlayFighterInSurprisePhase = a as BravoNor.Engine.Components.CanPlayFighterInSurprisePhase;
		if (a is BravoNor.Engine.Components.CanPlayFighterInSurprisePhase)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(62, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(canPlayFighterInSurprisePhase, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.DamageEffectRedirector damageEffectRedirector = a as BravoNor.Engine.Components.DamageEffectRedirector;
		if (a is BravoNor.Engine.Components.DamageEffectRedirector)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(63, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(damageEffectRedirector, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.MoveTrigger moveTrigger = a as BravoNor.Engine.Components.MoveTrigger;
		if (a is BravoNor.Engine.Components.MoveTrigger)
		{
			// Field 64 is skipped between DamageEffectRedirector (63) and MoveTrigger (65).
			ProtoBuf.ProtoWriter.WriteFieldHeader(65, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(moveTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		// The type name DiesWhenDrawingOnEmpyDeck is used exactly as declared. Renaming it here
		// would not compile unless the type and its Write overload were renamed too.
		BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck diesWhenDrawingOnEmpyDeck = a as BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck;
		if (a is BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(66, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(diesWhenDrawingOnEmpyDeck, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.SuperBlockCard superBlockCard = a as BravoNor.Engine.Components.SuperBlockCard;
		if (a is BravoNor.Engine.Components.SuperBlockCard)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(67, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(superBlockCard, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TurnInterruptTimer turnInterruptTimer = a as BravoNor.Engine.Components.TurnInterruptTimer;
		if (a is BravoNor.Engine.Components.TurnInterruptTimer)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(68, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(turnInterruptTimer, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.TimedTurns timedTurns = a as BravoNor.Engine.Components.TimedTurns;
		if (a is BravoNor.Engine.Components.TimedTurns)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(69, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(timedTurns, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Dead dead = a as BravoNor.Engine.Components.Dead;
		if (a is BravoNor.Engine.Components.Dead)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(70, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(dead, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.Triggered triggered = a as BravoNor.Engine.Components.Triggered;
		if (a is BravoNor.Engine.Components.Triggered)
		{
			// Triggered is tested after TriggeredThisTurn and TriggeredThisGame. Any object that
			// also satisfies one of those earlier tests is encoded at 53 or 60, not 71.
			ProtoBuf.ProtoWriter.WriteFieldHeader(71, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(triggered, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.BoardAbility boardAbility = a as BravoNor.Engine.Components.BoardAbility;
		if (a is BravoNor.Engine.Components.BoardAbility)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(72, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(boardAbility, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.PrimarySuperpower primarySuperpower = a as BravoNor.Engine.Components.PrimarySuperpower;
		if (a is BravoNor.Engine.Components.PrimarySuperpower)
		{
			// This branch is reached only when none of the 64 earlier tests matched.
			ProtoBuf.ProtoWriter.WriteFieldHeader(73, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(primarySuperpower, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		BravoNor.Engine.Components.RevealPhaseEndTrigger revealPhaseEndTrigger = a as BravoNor.Engine.Components.RevealPhaseEndTrigger;
		if (a is BravoNor.Engine.Components.RevealPhaseEndTrigger)
		{
			// Field 74 is the highest number written. Its key is (74 << 3) | 2 = 594, which
			// encodes as the varint bytes 0xD2 0x04, since 594 = 4 * 128 + 82.
			ProtoBuf.ProtoWriter.WriteFieldHeader(74, ProtoBuf.WireType.String, b);
			ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(null, b);
			Write(revealPhaseEndTrigger, b);
			ProtoBuf.ProtoWriter.EndSubItem(value, b);
			return;
		}
		// Control reaches this point only when none of the 66 subtype tests matched. If a is
		// exactly MarkerComponent, the condition is false and the method returns having written
		// nothing. If a is null, every "is" test above was false, and the GetType call here throws
		// NullReferenceException.
		if (a.GetType() != typeof(BravoNor.Engine.Components.MarkerComponent))
		{
			// Any other runtime type, such as a MarkerComponent subclass not listed above, is
			// passed to ThrowUnexpectedSubtype together with the expected base type. Writing such
			// an object therefore throws instead of producing output. A new subclass needs its own
			// branch here before it can be written.
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.MarkerComponent), a.GetType());
		}
	}
}
