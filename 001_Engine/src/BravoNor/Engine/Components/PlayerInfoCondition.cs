using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Defines a condition for a player's information.
    /// </summary>
    public class PlayerInfoCondition : EntityFilter
    {
        /// <summary>
        /// Gets or sets the player faction required to pass the specified condition.
        /// </summary>
        public FactionType Faction { get; set; }
    }
}
