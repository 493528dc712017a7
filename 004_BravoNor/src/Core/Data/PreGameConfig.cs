namespace BravoNor.Core.Data
{
    /// <summary>
    /// Text keys shown before a node.
    /// </summary>
    public class PreGameConfig
    {
        public string Name;
        public string Description;
        public string Narrative;
    }
}
