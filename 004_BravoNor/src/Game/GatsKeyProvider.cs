/*
 * Maps a control id string to another string key chosen by the implementer.
 */
namespace BravoNor.Game
{
    public interface GatsKeyProvider
    {
        string GetAbTestedGatsKey(string gatsControlId);
    }
}
