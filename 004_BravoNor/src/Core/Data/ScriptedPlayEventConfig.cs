namespace BravoNor.Core.Data
{
    /// <summary>
    /// One scripted play: the card (by guid) and the lane it goes to.
    /// </summary>
    public class ScriptedPlayEventConfig
    {
        public int CardGuid;
        public int LaneIndex;
    }
}
