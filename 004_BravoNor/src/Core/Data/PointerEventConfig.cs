namespace BravoNor.Core.Data
{
    /// <summary>
    /// A tutorial pointer placed at a position or at a card or lane.
    /// </summary>
    public class PointerEventConfig : GameEventConfig
    {
        public string AssetPath;
        public PointerPositionType PointerPositionType;
        public int PointedCardGuid;
        public float X;
        public float Y;
        public float Z;
        public float R;
        public float DistanceFromTarget;
    }
}
