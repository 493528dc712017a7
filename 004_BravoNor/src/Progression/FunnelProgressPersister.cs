/*
 * Identity-based persister for FunnelPersistence records, stored under the file name "Funnel".
 */
using BravoNor.Engine.Utilities;
using BravoNor.Identity;

namespace BravoNor.Progression
{
    public class FunnelProgressPersister : AbstractIdentityBasedPersister<FunnelPersistence>
    {
        protected override string GetFileName()
        {
            return "Funnel";
        }
    }
}
