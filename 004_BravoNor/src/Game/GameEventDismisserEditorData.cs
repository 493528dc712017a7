/*
 * Serializable editor settings for dismissal; CopyValuesTo writes both the type and the wait time
 * onto a config, whichever type is chosen.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    [System.Serializable]
    public class GameEventDismisserEditorData
    {
        public GameEventDismissType DismissType;
        public float TimeToWait;

        public GameEventDismisserEditorData() {}

        public void CopyValuesTo(GameEventDismissConfig config) {
            config.Type = DismissType;
            config.TimeToWait = TimeToWait;
        }
    }
}
