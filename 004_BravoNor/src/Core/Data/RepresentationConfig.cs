namespace BravoNor.Core.Data
{
    /// <summary>
    /// How a node is drawn on the progression map: a hero pose (Id) or a face (Guid).
    /// </summary>
    public class RepresentationConfig
    {
        public NodeRepresentationType Type;
        public string Id;
        public int Guid;
    }
}
