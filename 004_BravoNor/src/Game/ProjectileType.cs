/*
 * Projectile mode; Normal is zero, so it is the default.
 */
namespace BravoNor.Game
{
    public enum ProjectileType
    {
        Normal,
        Random
    }
}
