/*
 * Marker component implementing Trigger, with no members of its own.
 */
namespace BravoNor.Engine.Components
{
    public class RevealPhaseEndTrigger : MarkerComponent, Trigger { }
}
