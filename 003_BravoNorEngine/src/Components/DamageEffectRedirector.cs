/*
 * Data-free marker that also carries the Redirector interface tag.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class DamageEffectRedirector : MarkerComponent, Redirector
    {
    }
}
