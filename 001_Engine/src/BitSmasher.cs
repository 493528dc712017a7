/*
 * Serializes an EntityQuery as a protobuf message by finding its concrete subtype and writing that
 * subtype's fields inside a length-delimited sub-message under a field number set aside for it.
 * Write tests the query against a fixed list of subtypes in order. On the first match it writes
 * the field header, opens a sub-item on the shared ProtoWriter, passes the cast query to the
 * subtype-specific Write overload, closes the sub-item and returns. A query whose runtime type is
 * exactly EntityQuery gets no field, so it serializes as an empty message. Any other unmatched
 * type raises an unexpected-subtype error.
 */
using BravoNor.Engine;
using BravoNor.Engine.Queries;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// Static table keyed by Type with int values. Because it is static readonly, the reference
	/// cannot be reassigned after static initialization and is shared by every BitSmasher.
	/// </summary>
	private static readonly Dictionary<Type, int> knownTypes;

	/// <summary>
	/// Writes one query as exactly one subtype field, or as nothing for a plain EntityQuery. Tests
	/// run top to bottom and the first match wins, so if a listed type derives from one that
	/// appears earlier, the earlier field number is used. A new subtype needs its own branch and
	/// field number, placed with that in mind. The callee writes into the sub-item opened on dest,
	/// so dest must not be used for anything else until EndSubItem.
	/// </summary>
	private static void Write(EntityQuery query, ProtoWriter dest)
	{
		// q01 keeps the cast result so the branch can pass a CompositeQuery. The condition repeats
		// the same as-cast, which gives the same answer as testing q01.
		var q01 = query as CompositeQuery;
		if(query as CompositeQuery != null) {
			// WireType.String is protobuf's length-delimited type, which a nested message needs.
			// The key is (field << 3) | 2, so field 1 encodes as the single byte 10.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// The returned token records where the nested message starts and must be passed back
			// to EndSubItem on the same writer.
			var tok0 = ProtoWriter.StartSubItem(null, dest);
			// q01 is statically typed as CompositeQuery, so overload resolution picks the
			// CompositeQuery-specific Write rather than recursing into this method. That overload
			// writes the subtype's own fields inside the open sub-item.
			Write(q01, dest);
			// Closing the sub-item lets the writer settle the length of the nested message.
			// Without it, later fields would land inside the unfinished sub-message.
			ProtoWriter.EndSubItem(tok0, dest);
			// Returning here keeps a query from being written under more than one field and skips
			// the fallback check at the end.
			return;
		}
		var q02 = query as OnTerrainQuery;
		if(query as OnTerrainQuery != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			var tok1 = ProtoWriter.StartSubItem(null, dest);
			Write(q02, dest);
			ProtoWriter.EndSubItem(tok1, dest);
			return;
		}
		var q03 = query as NotQuery;
		if(query as NotQuery != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			var tok2 = ProtoWriter.StartSubItem(null, dest);
			Write(q03, dest);
			ProtoWriter.EndSubItem(tok2, dest);
			return;
		}
		var q04 = query as EffectSourceQuery;
		if(query as EffectSourceQuery != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			var tok3 = ProtoWriter.StartSubItem(null, dest);
			Write(q04, dest);
			ProtoWriter.EndSubItem(tok3, dest);
			return;
		}
		var q05 = query as EffectEntityOwnerWillTriggerEffectsQuery;
		if(query as EffectEntityOwnerWillTriggerEffectsQuery != null) {
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			var tok4 = ProtoWriter.StartSubItem(null, dest);
			Write(q05, dest);
			ProtoWriter.EndSubItem(tok4, dest);
			return;
		}
		var q06 = query as LaneWithoutFighterForPlayerQuery;
		if(query as LaneWithoutFighterForPlayerQuery != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			var tok5 = ProtoWriter.StartSubItem(null, dest);
			Write(q06, dest);
			ProtoWriter.EndSubItem(tok5, dest);
			return;
		}
		var q07 = query as OpponentQuery;
		if(query as OpponentQuery != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			var tok6 = ProtoWriter.StartSubItem(null, dest);
			Write(q07, dest);
			ProtoWriter.EndSubItem(tok6, dest);
			return;
		}
		var q08 = query as SelfQuery;
		if(query as SelfQuery != null) {
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			var tok7 = ProtoWriter.StartSubItem(null, dest);
			Write(q08, dest);
			ProtoWriter.EndSubItem(tok7, dest);
			return;
		}
		var q09 = query as EffectEntityOwnerIsAliveQuery;
		if(query as EffectEntityOwnerIsAliveQuery != null) {
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			var tok8 = ProtoWriter.StartSubItem(null, dest);
			Write(q09, dest);
			ProtoWriter.EndSubItem(tok8, dest);
			return;
		}
		var q10 = query as HasComponentQuery;
		if(query as HasComponentQuery != null) {
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			var tok9 = ProtoWriter.StartSubItem(null, dest);
			Write(q10, dest);
			ProtoWriter.EndSubItem(tok9, dest);
			return;
		}
		var q11 = query as InLaneQuery;
		if(query as InLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			var tok10 = ProtoWriter.StartSubItem(null, dest);
			Write(q11, dest);
			ProtoWriter.EndSubItem(tok10, dest);
			return;
		}
		// A NullQuery instance is an ordinary object, so it is written under field 12 like any
		// other subtype. Only a null reference falls through every test.
		var q12 = query as NullQuery;
		if(query as NullQuery != null) {
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			var tok11 = ProtoWriter.StartSubItem(null, dest);
			Write(q12, dest);
			ProtoWriter.EndSubItem(tok11, dest);
			return;
		}
		var q13 = query as TargetQuery;
		if(query as TargetQuery != null) {
			ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
			var tok12 = ProtoWriter.StartSubItem(null, dest);
			Write(q13, dest);
			ProtoWriter.EndSubItem(tok12, dest);
			return;
		}
		var q14 = query as ZeroHealthQuery;
		if(query as ZeroHealthQuery != null) {
			ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
			var tok13 = ProtoWriter.StartSubItem(null, dest);
			Write(q14, dest);
			ProtoWriter.EndSubItem(tok13, dest);
			return;
		}
		var q15 = query as LaneOfIndexQuery;
		if(query as LaneOfIndexQuery != null) {
			// (15 << 3) | 2 = 122 is the largest key that still fits in a single varint byte.
			ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
			var tok14 = ProtoWriter.StartSubItem(null, dest);
			Write(q15, dest);
			ProtoWriter.EndSubItem(tok14, dest);
			return;
		}
		var q16 = query as LacksComponentQuery;
		if(query as LacksComponentQuery != null) {
			// Field 16 is the first whose key no longer fits one byte: (16 << 3) | 2 = 130,
			// written as a two-byte varint. Every branch from here on costs one extra byte per
			// query.
			ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
			var tok15 = ProtoWriter.StartSubItem(null, dest);
			Write(q16, dest);
			ProtoWriter.EndSubItem(tok15, dest);
			return;
		}
		var q17 = query as WillTriggerEffectsQuery;
		if(query as WillTriggerEffectsQuery != null) {
			ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
			var tok16 = ProtoWriter.StartSubItem(null, dest);
			Write(q17, dest);
			ProtoWriter.EndSubItem(tok16, dest);
			return;
		}
		var q18 = query as FighterQuery;
		if(query as FighterQuery != null) {
			ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
			var tok17 = ProtoWriter.StartSubItem(null, dest);
			Write(q18, dest);
			ProtoWriter.EndSubItem(tok17, dest);
			return;
		}
		var q19 = query as IsTargetableInFieldOfPlayQuery;
		if(query as IsTargetableInFieldOfPlayQuery != null) {
			ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
			var tok18 = ProtoWriter.StartSubItem(null, dest);
			Write(q19, dest);
			ProtoWriter.EndSubItem(tok18, dest);
			return;
		}
		var q20 = query as OpenLaneQuery;
		if(query as OpenLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
			var tok19 = ProtoWriter.StartSubItem(null, dest);
			Write(q20, dest);
			ProtoWriter.EndSubItem(tok19, dest);
			return;
		}
		var q21 = query as SubtypeQuery;
		if(query as SubtypeQuery != null) {
			ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
			var tok20 = ProtoWriter.StartSubItem(null, dest);
			Write(q21, dest);
			ProtoWriter.EndSubItem(tok20, dest);
			return;
		}
		var q22 = query as CustomTagQuery;
		if(query as CustomTagQuery != null) {
			ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
			var tok21 = ProtoWriter.StartSubItem(null, dest);
			Write(q22, dest);
			ProtoWriter.EndSubItem(tok21, dest);
			return;
		}
		var q23 = query as SameLaneQuery;
		if(query as SameLaneQuery != null) {
			// No branch uses field 23. SameLaneQuery, the 23rd branch, takes field 24, so from
			// here to the end each field number is one higher than the branch's position.
			ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
			var tok22 = ProtoWriter.StartSubItem(null, dest);
			Write(q23, dest);
			ProtoWriter.EndSubItem(tok22, dest);
			return;
		}
		var q24 = query as InSameLaneQuery;
		if(query as InSameLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
			var tok23 = ProtoWriter.StartSubItem(null, dest);
			Write(q24, dest);
			ProtoWriter.EndSubItem(tok23, dest);
			return;
		}
		var q25 = query as SameLaneAsTargetQuery;
		if(query as SameLaneAsTargetQuery != null) {
			ProtoWriter.WriteFieldHeader(26, WireType.String, dest);
			var tok24 = ProtoWriter.StartSubItem(null, dest);
			Write(q25, dest);
			ProtoWriter.EndSubItem(tok24, dest);
			return;
		}
		var q26 = query as KilledByMeQuery;
		if(query as KilledByMeQuery != null) {
			ProtoWriter.WriteFieldHeader(27, WireType.String, dest);
			var tok25 = ProtoWriter.StartSubItem(null, dest);
			Write(q26, dest);
			ProtoWriter.EndSubItem(tok25, dest);
			return;
		}
		var q27 = query as InAdjacentLaneQuery;
		if(query as InAdjacentLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(28, WireType.String, dest);
			var tok26 = ProtoWriter.StartSubItem(null, dest);
			Write(q27, dest);
			ProtoWriter.EndSubItem(tok26, dest);
			return;
		}
		var q28 = query as InFrontSameLaneQuery;
		if(query as InFrontSameLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(29, WireType.String, dest);
			var tok27 = ProtoWriter.StartSubItem(null, dest);
			Write(q28, dest);
			ProtoWriter.EndSubItem(tok27, dest);
			return;
		}
		var q29 = query as BehindSameLaneQuery;
		if(query as BehindSameLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(30, WireType.String, dest);
			var tok28 = ProtoWriter.StartSubItem(null, dest);
			Write(q29, dest);
			ProtoWriter.EndSubItem(tok28, dest);
			return;
		}
		var q30 = query as InUnopposedLaneQuery;
		if(query as InUnopposedLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(31, WireType.String, dest);
			var tok29 = ProtoWriter.StartSubItem(null, dest);
			Write(q30, dest);
			ProtoWriter.EndSubItem(tok29, dest);
			return;
		}
		var q31 = query as SourceQuery;
		if(query as SourceQuery != null) {
			ProtoWriter.WriteFieldHeader(32, WireType.String, dest);
			var tok30 = ProtoWriter.StartSubItem(null, dest);
			Write(q31, dest);
			ProtoWriter.EndSubItem(tok30, dest);
			return;
		}
		var q32 = query as AttackComparisonQuery;
		if(query as AttackComparisonQuery != null) {
			ProtoWriter.WriteFieldHeader(33, WireType.String, dest);
			var tok31 = ProtoWriter.StartSubItem(null, dest);
			Write(q32, dest);
			ProtoWriter.EndSubItem(tok31, dest);
			return;
		}
		var q33 = query as HealthComparisonQuery;
		if(query as HealthComparisonQuery != null) {
			ProtoWriter.WriteFieldHeader(34, WireType.String, dest);
			var tok32 = ProtoWriter.StartSubItem(null, dest);
			Write(q33, dest);
			ProtoWriter.EndSubItem(tok32, dest);
			return;
		}
		var q34 = query as SunCounterComparisonQuery;
		if(query as SunCounterComparisonQuery != null) {
			ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
			var tok33 = ProtoWriter.StartSubItem(null, dest);
			Write(q34, dest);
			ProtoWriter.EndSubItem(tok33, dest);
			return;
		}
		var q35 = query as IsAliveQuery;
		if(query as IsAliveQuery != null) {
			ProtoWriter.WriteFieldHeader(36, WireType.String, dest);
			var tok34 = ProtoWriter.StartSubItem(null, dest);
			Write(q35, dest);
			ProtoWriter.EndSubItem(tok34, dest);
			return;
		}
		var q36 = query as InHandQuery;
		if(query as InHandQuery != null) {
			ProtoWriter.WriteFieldHeader(37, WireType.String, dest);
			var tok35 = ProtoWriter.StartSubItem(null, dest);
			Write(q36, dest);
			ProtoWriter.EndSubItem(tok35, dest);
			return;
		}
		var q37 = query as AdjacentLaneQuery;
		if(query as AdjacentLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(38, WireType.String, dest);
			var tok36 = ProtoWriter.StartSubItem(null, dest);
			Write(q37, dest);
			ProtoWriter.EndSubItem(tok36, dest);
			return;
		}
		var q38 = query as TrickQuery;
		if(query as TrickQuery != null) {
			ProtoWriter.WriteFieldHeader(39, WireType.String, dest);
			var tok37 = ProtoWriter.StartSubItem(null, dest);
			Write(q38, dest);
			ProtoWriter.EndSubItem(tok37, dest);
			return;
		}
		var q39 = query as InLaneSameAsLaneQuery;
		if(query as InLaneSameAsLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(40, WireType.String, dest);
			var tok38 = ProtoWriter.StartSubItem(null, dest);
			Write(q39, dest);
			ProtoWriter.EndSubItem(tok38, dest);
			return;
		}
		var q40 = query as InLaneAdjacentToLaneQuery;
		if(query as InLaneAdjacentToLaneQuery != null) {
			ProtoWriter.WriteFieldHeader(41, WireType.String, dest);
			var tok39 = ProtoWriter.StartSubItem(null, dest);
			Write(q40, dest);
			ProtoWriter.EndSubItem(tok39, dest);
			return;
		}
		var q41 = query as DamageTakenComparisonQuery;
		if(query as DamageTakenComparisonQuery != null) {
			ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
			var tok40 = ProtoWriter.StartSubItem(null, dest);
			Write(q41, dest);
			ProtoWriter.EndSubItem(tok40, dest);
			return;
		}
		var q42 = query as PlayerWithEmptyDeckQuery;
		if(query as PlayerWithEmptyDeckQuery != null) {
			ProtoWriter.WriteFieldHeader(43, WireType.String, dest);
			var tok41 = ProtoWriter.StartSubItem(null, dest);
			Write(q42, dest);
			ProtoWriter.EndSubItem(tok41, dest);
			return;
		}
		var q43 = query as IsActiveQuery;
		if(query as IsActiveQuery != null) {
			ProtoWriter.WriteFieldHeader(44, WireType.String, dest);
			var tok42 = ProtoWriter.StartSubItem(null, dest);
			Write(q43, dest);
			ProtoWriter.EndSubItem(tok42, dest);
			return;
		}
		var q44 = query as WillTriggerOnDeathEffectsQuery;
		if(query as WillTriggerOnDeathEffectsQuery != null) {
			ProtoWriter.WriteFieldHeader(45, WireType.String, dest);
			var tok43 = ProtoWriter.StartSubItem(null, dest);
			Write(q44, dest);
			ProtoWriter.EndSubItem(tok43, dest);
			return;
		}
		var q45 = query as ModifiedAttackQuery;
		if(query as ModifiedAttackQuery != null) {
			ProtoWriter.WriteFieldHeader(46, WireType.String, dest);
			var tok44 = ProtoWriter.StartSubItem(null, dest);
			Write(q45, dest);
			ProtoWriter.EndSubItem(tok44, dest);
			return;
		}
		var q46 = query as ModifiedHealthQuery;
		if(query as ModifiedHealthQuery != null) {
			// ModifiedHealthQuery is the last branch, at field 47, making 46 subtype branches in
			// all.
			ProtoWriter.WriteFieldHeader(47, WireType.String, dest);
			var tok45 = ProtoWriter.StartSubItem(null, dest);
			Write(q46, dest);
			ProtoWriter.EndSubItem(tok45, dest);
			return;
		}
		// Reached only when no branch matched. A query whose runtime type is exactly EntityQuery
		// writes nothing, leaving the enclosing message empty. A null query also reaches this
		// line, and calling GetType on it throws NullReferenceException.
		if (query.GetType() != typeof(EntityQuery))
		{
			// Any other runtime type, such as an EntityQuery subtype with no branch above, is
			// reported through ThrowUnexpectedSubtype with EntityQuery as the expected base and
			// the actual type as the offender.
			TypeModel.ThrowUnexpectedSubtype(typeof(EntityQuery), query.GetType());
		}
	}
}
