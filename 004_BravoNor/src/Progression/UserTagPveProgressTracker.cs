/*
 * Keeps PvE win and loss counts per progression node as dynamic user tags on the user service.
 * Each node maps to one tag id built from its progression id and node index, and counts move by
 * tagging with a delta: +1 to record, minus the current count to clear. Recording does not save;
 * the clear methods save afterwards, and Save is exposed for callers that record. A debug dump
 * walks every known node and logs the counts that are nonzero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Progression
{
    public class UserTagPveProgressTracker : PvEProgressTracker
    {
        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public void RecordWin(int progressionId, int nodeIndex)
        {
            UserService.Tag(DynamicTagType.PveProgressWins, TagIdForProgressionNode(progressionId, nodeIndex), 1);
        }

        /// <summary>
        /// Joins the two numbers with a dash, e.g. progression 3, node 2 gives "3-2"; wins and
        /// losses share this id under different tag types.
        /// </summary>
        static private string TagIdForProgressionNode(int progressionId, int nodeIndex)
        {
            return progressionId + "-" + nodeIndex;
        }

        public void RecordLoss(int progressionId, int nodeIndex)
        {
            UserService.Tag(DynamicTagType.PveProgressLosses, TagIdForProgressionNode(progressionId, nodeIndex), 1);
        }

        public int GetWins(int progressionId, int nodeIndex)
        {
            return UserService.GetTagValue(DynamicTagType.PveProgressWins, TagIdForProgressionNode(progressionId, nodeIndex));
        }

        public int GetLosses(int progressionId, int nodeIndex)
        {
            return UserService.GetTagValue(DynamicTagType.PveProgressLosses, TagIdForProgressionNode(progressionId, nodeIndex));
        }

        /// <summary>
        /// Null entries in the node list are skipped, and the save happens once after all nodes are
        /// zeroed rather than once per node.
        /// </summary>
        public void ClearAllProgress()
        {
            List<ProgressionNode> progressionNodes = ProgressionUtility.GetAllProgressionNodes();
            foreach (var node in progressionNodes)
            {
                if (node == null)
                {
                    continue;
                }
                ZeroProgressForProgressionNode(node.ProgressionId, node.NodeIndex);
            }

            UserService.Save();
        }

        public void ClearProgressForProgressionNode(int progressionId, int nodeIndex)
        {
            ZeroProgressForProgressionNode(progressionId, nodeIndex);

            UserService.Save();
        }

        /// <summary>
        /// Zeroes by tagging the negated current count, e.g. 4 wins are tagged with -4; a count
        /// already at zero is not tagged. It does not save, so both callers follow it with
        /// UserService.Save.
        /// </summary>
        private void ZeroProgressForProgressionNode(int progressionId, int nodeIndex)
        {
            int winsToSubtract = GetWins(progressionId, nodeIndex);
            if (winsToSubtract != 0)
            {
                UserService.Tag(DynamicTagType.PveProgressWins, TagIdForProgressionNode(progressionId, nodeIndex), -winsToSubtract);
            }

            int lossesToSubtract = GetLosses(progressionId, nodeIndex);
            if (lossesToSubtract != 0)
            {
                UserService.Tag(DynamicTagType.PveProgressLosses, TagIdForProgressionNode(progressionId, nodeIndex), -lossesToSubtract);
            }
        }

        public void Save()
        {
            UserService.Save();
        }

        public void DumpProgressToLog()
        {
            // Passes the builder method itself to the logger rather than a finished string.
            ChannelLogger.LogDebug("PVE", DumpProgressToString);
        }

        /// <summary>
        /// Only nonzero counts appear, one line each and labelled with the progression id alone,
        /// e.g. "ProgressionID: 3 wins: 2"; null nodes are skipped.
        /// </summary>
        private string DumpProgressToString()
        {
            var message = new StringBuilder("Local PvE Progress:");
            List<ProgressionNode> progressionNodes = ProgressionUtility.GetAllProgressionNodes();
            foreach (var node in progressionNodes)
            {
                if (node == null)
                {
                    continue;
                }
                int wins = GetWins(node.ProgressionId, node.NodeIndex);
                if (wins != 0)
                {
                    message.Append("\nProgressionID: ").Append(node.ProgressionId).Append(" wins: ").Append(wins);
                }
                int losses = GetLosses(node.ProgressionId, node.NodeIndex);
                if (losses != 0)
                {
                    message.Append("\nProgressionID: ").Append(node.ProgressionId).Append(" losses: ").Append(losses);
                }
            }

            return message.ToString();
        }
    }
}
