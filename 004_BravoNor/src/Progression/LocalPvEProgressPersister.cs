/*
 * Gives the identity-based persister of ProgressionData its file name, the constant string
 * ProgressionData.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Progression
{
    public class LocalPvEProgressPersister : AbstractIdentityBasedPersister<ProgressionData>
    {
        protected override string GetFileName()
        {
            return "ProgressionData";
        }
    }
}
