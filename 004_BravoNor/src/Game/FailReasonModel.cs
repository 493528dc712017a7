using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Why the last play a local service refused failed.
    /// </summary>
    public class FailReasonModel
    {
        public readonly PoolableList<ServiceFailure> FailureReasons = new PoolableList<ServiceFailure>();
    }
}
