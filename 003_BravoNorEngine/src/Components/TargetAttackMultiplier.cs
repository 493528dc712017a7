/*
 * Empty Multiplier subclass; all behaviour comes from that base.
 */
using BravoNor.Engine.Components.Data;


namespace BravoNor.Engine.Components
{
    public class TargetAttackMultiplier : Multiplier
    {
    }
}
