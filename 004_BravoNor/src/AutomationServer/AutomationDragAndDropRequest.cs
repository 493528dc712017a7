/*
 * Describes a drag from a start point to an end point, each given as x, y and z. The handler turns
 * each point into a screen point using RenderInfo, and GetRequestType returns the Type property.
 */
using System;

namespace BravoNor.AutomationServer
{
    public class AutomationDragAndDropRequest : AutomationRequest
    {
        public float StartX { get; set; }
        public float StartY { get; set; }
        public float StartZ { get; set; }
        public float EndX { get; set; }
        public float EndY { get; set; }
        public float EndZ { get; set; }
        public string Id { get; set; }
        public string RenderInfo { get; set; }
        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
