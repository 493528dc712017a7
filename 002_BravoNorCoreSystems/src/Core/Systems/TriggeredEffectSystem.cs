using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// What every TriggeredEffectSystem&lt;T&gt; shares, whatever its effect type: the finder of
    /// the effect entities that listen for it, which whoever creates the system sets.
    /// </summary>
    public interface TriggeredEffectSystem
    {
        EffectEntityFinder Finder { get; set; }
    }
}
