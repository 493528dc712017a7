/*
 * A string key-value store with get, set and an explicit Save step.
 */
namespace BravoNor.Game
{
    public interface PlayerPrefsInterface
    {
        void SetString(string key, string value);
        string GetString(string key);
        void Save();
    }
}
