/*
 * Grantable ability adding no members; all counter handling is inherited.
 */
namespace BravoNor.Engine.Components
{
    public class Deadly : GrantableAbility { }
}
