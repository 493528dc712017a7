/*
 * Field-less marker component; an entity either has it or not.
 */
namespace BravoNor.Engine.Components
{
    public class Player : MarkerComponent
    {
    }
}
