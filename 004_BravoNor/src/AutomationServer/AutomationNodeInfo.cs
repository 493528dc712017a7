
/*
 * Describes one progression node by id, order and faction; IsFTUE starts false and is not taken
 * from the constructor.
 */
namespace BravoNor.AutomationServer
{
    public class AutomationNodeInfo
    {
        public int Order;
        public string Id;
        public bool IsFTUE;
        public string Faction;

        public AutomationNodeInfo(string id, int order, string faction)
        {
            Order = order;
            Id = id;
            IsFTUE = false;
            Faction = faction;
        }
    }
}
