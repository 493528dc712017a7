/*
 * Plain value that carries a player id, the damage dealt and the health left.
 */
namespace BravoNor.Game
{
    public struct HeroDamageDatabag
    {
        public int PlayerId;
        public int DamageAmount;
        public int HealthRemaining;
    }
}
