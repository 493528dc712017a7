/*
 * An unlocked-heroes request that carries the Type returned by GetRequestType and a Faction
 * string, which the handler matches against plants or zombies.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationGetUnlockedHeroesRequest : AutomationRequest
    {


        public AutomationGetUnlockedHeroesRequest()
        {

        }

        public AutomationRequestType Type { get; set; }
        public string Faction { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }

    }
}
