/*
 * Fills one static HeroDamageDatabag in place and returns it, so every Create call across all
 * factory instances returns the same object and overwrites what earlier callers received.
 */
namespace BravoNor.Game
{
    public class HeroDamageDatabagFactory
    {
        private static HeroDamageDatabag Instance = new HeroDamageDatabag()
        {
            PlayerId = 0,
            DamageAmount = 0,
            HealthRemaining = 0
        };

        public HeroDamageDatabag Create(int playerId, int damageAmount, int healthRemaining)
        {
            Instance.PlayerId = playerId;
            Instance.DamageAmount = damageAmount;
            Instance.HealthRemaining = healthRemaining;

            return Instance;
        }
    }
}
