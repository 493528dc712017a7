/*
 * Empty GrantableAbility subclass; everything it does comes from that base class.
 */
using BravoNor.Engine.Components.Data;


namespace BravoNor.Engine.Components
{
    public class MinHealth : GrantableAbility
    {
    }
}
