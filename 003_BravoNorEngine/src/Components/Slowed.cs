/*
 * Data-free marker; an entity either carries it or does not.
 */
using BravoNor.Engine.Components.Data;


namespace BravoNor.Engine.Components
{
    public class Slowed : MarkerComponent
    {
    }
}
