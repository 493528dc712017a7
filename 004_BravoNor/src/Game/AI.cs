namespace BravoNor.Core.Application.PerfCategories
{
    /// <summary>
    /// Performance category of the AI's actions.
    /// </summary>
    public class AI
    {
    }
}
