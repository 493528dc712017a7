/*
 * Marker component with no members; an entity either has it or not.
 */
namespace BravoNor.Engine.Components
{
    public class PrimarySuperpower : MarkerComponent { }
}
