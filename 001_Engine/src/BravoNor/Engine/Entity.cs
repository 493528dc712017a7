using System;
using System.Collections.Generic;

namespace BravoNor.Engine
{
    /// <summary>
    /// Entities are primarily used for the representation of an individual 'card' to be played on the board.
    /// </summary>
    public class Entity
    {
        public int Id { get; set; }
        /// <summary>
        /// Keyed by Type, so an entity holds at most one component per key.
        /// </summary>
        public Dictionary<Type, Component> ComponentMap { get; set; }
    }
}
