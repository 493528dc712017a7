/*
 * Names a progression track and its type and holds its nodes; the node list starts as an empty
 * list rather than null.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.AutomationServer
{
    public class AutomationProgressionInfo
    {
        public string Name;
        public string Type;
        public List<AutomationNodeInfo> NodeInfo;

        public AutomationProgressionInfo(string name, string type)
        {
            Name = name;
            Type = type;
            NodeInfo = new List<AutomationNodeInfo>();
        }
    }
}
