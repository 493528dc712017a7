/*
 * Cancelable handle that always reports it is not retrying and throws NotSupportedException from
 * Cancel, so callers must not cancel through it.
 */
using System;
using BravoNor.Multiplayer.Networking;

namespace LanroNix.Utilities
{
	public class CancelableWww : Cancelable
	{
		public bool IsRetrying
		{
			get
			{
				return false;
			}
		}

		public void Cancel()
		{
			throw new NotSupportedException("DORLEDEX-6686 : for the time being, this is broken on iOS, so don't use it!");
		}
	}
}
