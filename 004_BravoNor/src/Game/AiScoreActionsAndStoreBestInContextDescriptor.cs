namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Score every valid play of the player and keep the best in the AI context.
    /// </summary>
    public class AiScoreActionsAndStoreBestInContextDescriptor : AiActionDescriptor
    {
    }
}
