/*
 * Carries the progression and node that an automated game should start on, and whether the hero
 * select screen is skipped. The request type returned is whatever was assigned to Type.
 */
using System;

namespace BravoNor.AutomationServer
{
    public class AutomationStartGameRequest : AutomationRequest
    {
        public String NodeId { get; set; }
        public String ProgressionId { get; set; }

        public Boolean SkipHeroSelectScreen { get; set; }

        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
