// Stand-in for FullSerializer's fsConverter: a converter that chooses its types through CanProcess.
using System;

namespace FullSerializer
{
    public abstract class fsConverter : fsBaseConverter
    {
        public abstract bool CanProcess(Type type);
    }
}
