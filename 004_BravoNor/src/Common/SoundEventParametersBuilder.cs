/*
 * Declares a read-only dictionary of sound parameters, keyed by AudioRTPCList, with untyped object
 * values.
 */
using System.Collections.Generic;

namespace BravoNor.Common
{
    public interface SoundEventParametersBuilder
    {
        Dictionary<AudioRTPCList, object> Parameters { get; }
    }
}
