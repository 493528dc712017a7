namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// A fatal error of a match, passed to whoever tells the player.
    /// </summary>
    public class GameError
    {
        public GameErrorCode ErrorCode { get; private set; }

        public GameError(GameErrorCode errorCode)
        {
            ErrorCode = errorCode;
        }

        public override string ToString()
        {
            return "GameError[" + ErrorCode + "]";
        }
    }
}
