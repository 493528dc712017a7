/*
 * Debug node that logs an error on the GAME channel on each click. The message has the current
 * local time appended, using DateTime's default string form.
 */
using System;
using UnityEngine;
using BravoNor.Engine;

namespace BravoNor.Utilities
{
    public class LogErrorDebugEntryNode : ActionableEntryNode
    {
        public LogErrorDebugEntryNode(ChannelLogger channelLogger)
            : base()
        {
            ChannelLogger = channelLogger;
        }

        public override void HandleClicked()
        {
            ChannelLogger.LogError("GAME", "This is a debug cheat error message: " + DateTime.Now);
        }

        readonly ChannelLogger ChannelLogger;
    }
}
