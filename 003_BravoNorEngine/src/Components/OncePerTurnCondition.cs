/*
 * Field-less marker implementing Condition; only its presence on an entity matters.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class OncePerTurnCondition : MarkerComponent, Condition
    {
    }
}
