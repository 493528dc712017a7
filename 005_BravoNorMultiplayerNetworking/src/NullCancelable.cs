/*
 * A Cancelable that does nothing on Cancel and never reports a retry, shared through Instance.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class NullCancelable : Cancelable
    {
        public static readonly NullCancelable Instance = new NullCancelable();

        public void Cancel()
        {
        }

        public bool IsRetrying
        {
            get { return false; }
        }
    }
}
