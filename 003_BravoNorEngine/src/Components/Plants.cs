/*
 * Data-free marker that also implements Faction; its presence is the data.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class Plants : MarkerComponent, Faction
    {
    }
}
