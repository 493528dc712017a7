/*
 * Runs an operation that may finish later. Init stores an owner and a completion callback, and
 * Start marks the command Running and calls the subclass's StartCommand. The subclass later sets a
 * final status and calls OnDone, which fires the callback.
 */
using System;

namespace Carrot {

	public abstract class Command {

		/// <summary>
		/// Before Start runs, status is still null, so Done already reads true.
		/// </summary>
		public bool Done { get { return status != CommandStatus.Running; } }
		public bool IsSuccess { get { return status == CommandStatus.Success; } }
		public string Status { get { return status; } }
        public string Owner { get { return owner; } }

		private Action<Command> callback;
		protected string status;
        private string owner;

        public void Init(string owner, Action<Command> callback) {
            this.callback = callback;
            this.owner = owner;
        }

        public void Start() {
            status = CommandStatus.Running;
            StartCommand();
        }

		protected abstract void StartCommand();

		protected void SetStatus( string status ) {
			this.status = status;
		}

        protected void SetStatusSuccess() {
            status = CommandStatus.Success;
        }

        /// <summary>
        /// The status is not changed here, so set it before calling this.
        /// </summary>
        protected void OnDone() {
			DoCallback();
		}

        private void DoCallback() {
			if( callback != null ) {
				callback( this );
			}
		}
	}
}
