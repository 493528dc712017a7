namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Make the play the AI context holds as the best, on the game itself.
    /// </summary>
    public class AiSimulateActionDescriptor : AiActionDescriptor
    {
    }
}
