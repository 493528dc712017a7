using System.Collections.Generic;

namespace Carrot {
    /// <summary>
    /// Holds the commands that are still running. Update drops each one once it is done; a command
    /// finishes through its own callback, so nothing else is called here.
    /// </summary>
    public class CommandRunner {

        private readonly List<Command> Running = new List<Command>();

        public int Count { get { return Running.Count; } }

        public void Add(Command command) {
            Running.Add(command);
        }

        public void Update() {
            Running.RemoveAll(command => command.Done);
        }
    }
}
