/*
 * Grantable ability that adds no members; its counter logic comes from GrantableAbility.
 */
namespace BravoNor.Engine.Components
{
    public class Afterlife : GrantableAbility
    {
    }
}
