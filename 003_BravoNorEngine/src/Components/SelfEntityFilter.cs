/*
 * Keeps EntityFilter's query handling unchanged and adds the Condition tag.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class SelfEntityFilter : EntityFilter, Condition
    {
    }
}
