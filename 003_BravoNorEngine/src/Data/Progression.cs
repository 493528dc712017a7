/*
 * Records wins and losses per node, nested by progression id and then by node index, and prints
 * that nesting as indented text. Both levels of dictionary are readonly fields, so callers add
 * entries to them instead of replacing them.
 */
using System.Collections.Generic;
using System.Text;

namespace BravoNor.Engine.Data
{
	[ExcludeFromCodeCoverage]
	public class NodeWinLossRecord
	{
		public int Wins;
		public int Losses;
	}

	[ExcludeFromCodeCoverage]
	public class ProgressionNodeRecord
	{
		public readonly Dictionary<int, NodeWinLossRecord> NodeRecords = new Dictionary<int, NodeWinLossRecord>();
	}

	public class ProgressionData
	{
		public readonly Dictionary<int, ProgressionNodeRecord> ProgressionNodeRecords = new Dictionary<int, ProgressionNodeRecord>();

		public override string ToString()
		{
			var stringBuilder = new StringBuilder( "progressionData:\n" );

			// An empty map prints "progressionData:" followed by a line " Empty", and the loop
			// below then adds nothing.
			if( ProgressionNodeRecords.Count == 0 )
			{
				stringBuilder.Append( " Empty" );
			}

			foreach( int progressionId in ProgressionNodeRecords.Keys )
			{
				stringBuilder.Append( " progressionId: " ).Append( progressionId ).Append( "\n" );
				// Node lines sit one space deeper than their progression line: " progressionId: 3"
				// is followed by "  nodeIndex: 0 wins: 2 losses: 1".
				var curProgressionNodeDict = ProgressionNodeRecords[progressionId];

				foreach( int nodeIndex in curProgressionNodeDict.NodeRecords.Keys )
				{
					NodeWinLossRecord curRecord = curProgressionNodeDict.NodeRecords[ nodeIndex ];
					stringBuilder.Append( "  nodeIndex: " ).Append( nodeIndex );
					stringBuilder.Append( " wins: " ).Append( curRecord.Wins );
					stringBuilder.Append( " losses: " ).Append( curRecord.Losses ).Append( "\n" );
				}
			}

			return stringBuilder.ToString();
		}
	}
}
