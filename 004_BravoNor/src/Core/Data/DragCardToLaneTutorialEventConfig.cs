namespace BravoNor.Core.Data
{
    /// <summary>
    /// The tutorial that shows dragging a card into a lane.
    /// </summary>
    public class DragCardToLaneTutorialEventConfig : GameEventConfig
    {
        public string AssetPath;
        public int TurnNumber;
        public float Delay;
    }
}
