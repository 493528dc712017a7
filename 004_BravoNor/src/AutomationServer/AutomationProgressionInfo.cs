using System;
using System.Collections.Generic;
using BravoNor.Library.Controller.Model;
using BravoNor.Mode.Model;
using BravoNor.Gameplay.GraphManipulation;
using BravoNor.Library.Controller.Model.Actions;
using BravoNor.Library.Controller.Model.Tiles;
using BravoNor.Library.Controller.Model.CardTypes;
using BravoNor.Library.Controller.Model.Abilities;
using BravoNor.BaseCommands.Spawn;
using BravoNor.Gameplay.Core.Player;
using BravoNor.Library.Controller.Model.Phases;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// A named progression with its nodes; NodeInfo starts as an empty list, never null.
    /// </summary>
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
