/*
 * Empty GrantableAbility subclass; all its behaviour comes from that base.
 */
namespace BravoNor.Engine.Components
{
    public class Strikethrough : GrantableAbility
    {
    }
}
