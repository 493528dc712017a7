/*
 * Where a projectile starts: a fixed point or the hero.
 */
namespace BravoNor.Game
{
    public enum ProjectileOriginType
    {
        Static,
        Hero,
    }
}
