/*
 * Base for debug entries whose content is a list of text lines.
 */
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public abstract class DetailListDebugEntryNode : DebugEntryNode
    {
        public abstract IList<string> GetDetails();
    }
}
