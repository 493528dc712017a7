/*
 * Field-less marker component; presence on an entity is its data.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class SuperBlockCard : MarkerComponent
    {
    }
}
