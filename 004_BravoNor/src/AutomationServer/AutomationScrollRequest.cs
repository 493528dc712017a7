/*
 * Scroll request filled by the parser. The Item coordinates locate the element to hit, and the
 * Start and End coordinates give the drag path; each set is turned into a screen point with
 * RenderInfo. Id must match the hit element's id.
 */
namespace BravoNor.AutomationServer
{
	public class AutomationScrollRequest : AutomationRequest
	{
		public AutomationScrollRequest()
		{
		}

        public float ItemX { get; set; }

        public float ItemY { get; set; }

        public float ItemZ { get; set; }

        public float StartX { get; set; }

        public float StartY { get; set; }

        public float StartZ { get; set; }

        public float EndX { get; set; }

        public float EndY { get; set; }

        public float EndZ { get; set; }

        public string RenderInfo { get; set; }

        public string Id { get; set; }

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
