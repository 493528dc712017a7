/*
 * Triggers a ping and adds extra stats as key and object pairs.
 */
namespace BravoNor.Matchmaking
{
    public interface Pinger
    {
        void Ping();
        void AdditionalStats(string key, object value);
    }
}
