using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// The selection of the computer player of a match against the AI.
    /// </summary>
    public class AiPlayerSelectionData : PlayerSelectionData
    {
    }
}
