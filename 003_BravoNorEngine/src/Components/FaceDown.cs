namespace BravoNor.Engine.Components
{
    // Marks this card as face-down in a lane (not used in construct)
    public class FaceDown : MarkerComponent
    {
    }
}
