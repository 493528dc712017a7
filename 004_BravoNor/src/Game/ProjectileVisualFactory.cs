/*
 * Reports how long a projectile takes to fly, as a float.
 */
namespace BravoNor.Game
{
    public interface ProjectileVisualFactory
    {
        float GetFlyingTime();
    }
}
