using BravoNor.Engine.Effects;
using System.Collections.Generic;

namespace BravoNor.Engine.Components.Data
{
    /// <summary>
    /// Represents a group of <see cref="T:BravoNor.Engine.Components.Data.ModifiableCounter" /> which can be persistent or temporary.
    /// </summary>
    public class ModifiableCounterGroup
    {
        /// <summary>
        /// Indicates if the object is in the permanent state of existence or temporary (being destroyed at the end of the turn).
        /// </summary>
        public bool IsPersistent { get; set; }

        /// <summary>
        /// Gets or sets the list of effect durations of the group.
        /// </summary>
        public List<EffectDuration> Durations { get; set; }
    }
}
