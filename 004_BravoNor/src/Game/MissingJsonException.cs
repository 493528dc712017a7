/*
 * Exception thrown for a JSON asset id that could not be found.
 */
namespace BravoNor.Game
{
    public class MissingJsonException : System.Exception
    {
        public MissingJsonException(string id) : base(string.Format("No JSON asset by id: {0}", id))
        {
        }
    }
}
