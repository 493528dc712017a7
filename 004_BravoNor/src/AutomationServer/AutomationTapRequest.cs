/*
 * Describes a tap to simulate: the target's world coordinates, the render info used to map them to
 * a screen point, and the id of the object to hit.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationTapRequest : AutomationRequest
    {

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public string RenderInfo { get; set; }
        public string Id { get; set; }

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
