/*
 * Starts commands and hands any still Running after Start to a CommandRunner, which Update drives.
 */
using System;

namespace Carrot {
    public class CommandHub {

        protected CommandRunner Runner = new CommandRunner();

        public CommandHub() {
        }

        public void StartCommand(string owner, Command service, Action<Command> callback) {
            service.Init(owner, callback);
            StartCommand(service);
        }


        private void StartCommand(Command service) {
            service.Start();
            // A command that finishes inside its own Start never reaches the runner.
            if( !service.Done ) {
                Runner.Add(service);
            }
        }

        public void Update() {
            Runner.Update();
        }
    }
}
