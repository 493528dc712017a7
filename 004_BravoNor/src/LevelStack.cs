/*
 * LevelRequest pairs a level name with its own completion signal, which carries the request.
 * LevelStack exposes a last-in-first-out stack of level IDs.
 */
using System.Collections.Generic;

namespace BravoNor
{
    public class LevelRequest
    {
        public string LevelName;

        public readonly strange.extensions.signal.impl.Signal<LevelRequest> CompleteSignal = 
            new strange.extensions.signal.impl.Signal<LevelRequest> ();
        
    }

    public class LevelStack
    {
        public readonly Stack<string> LevelIdStack = new Stack<string>();
    }
}
