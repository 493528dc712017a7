/*
 * Holds a list of entities together with a counter named for the next entity id.
 */
using System.Collections.Generic;

namespace BravoNor.Engine
{
    public class EntityModel
    {
        public int NextEntityId { get; set; }
        public List<Entity> Entities { get; set; }
    }
}
