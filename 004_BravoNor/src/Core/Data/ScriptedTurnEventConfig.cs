using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// A scripted turn: the cards played on that turn, in order, instead of the player's own
    /// choice; ContinuePlaying lets the player go on after the scripted plays.
    /// </summary>
    public class ScriptedTurnEventConfig : GameEventConfig
    {
        public int TurnNumber;
        public bool PlayDuringSurprise;
        public bool ContinuePlaying;
        public List<ScriptedPlayEventConfig> Plays = new List<ScriptedPlayEventConfig>();
    }
}
