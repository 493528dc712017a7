/*
 * Marker component with no members of its own; only its presence counts.
 */
namespace BravoNor.Engine.Components
{
    public class MarkedForDeath : MarkerComponent { }
}
