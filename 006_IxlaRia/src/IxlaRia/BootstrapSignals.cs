/*
 * Declares the signals that drive the bootstrap; all except HasIdentityConflictSignal, which
 * carries a bool, take no payload. Their roles come from the binder. Stage signals such as
 * StartSocialFlowSignal and MessagingServiceConnectedSignal advance the setup chain, and each
 * Failed signal runs that stage's failure command. Each Retry signal is dispatched by
 * BootstrapController after its backoff delay and runs that stage's retry command.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Dispatching it starts the identity flow; the controller's identity retry dispatches it again
	/// after the backoff delay.
	/// </summary>
	public class StartIdentityFlowSignal : Signal
	{
		public StartIdentityFlowSignal() : base() 
		{
		}
	}

	public class NimbleNexusReadySignal : Signal
	{
		public NimbleNexusReadySignal() : base() 
		{
		}
	}

	public class InitiateNimbleIdentitySignal : Signal
	{
		public InitiateNimbleIdentitySignal() : base() 
		{
		}
	}

	public class OnNimbleInitializeInvokedSignal : Signal
	{
		public OnNimbleInitializeInvokedSignal() : base() 
		{
		}
	}

	public class OnNimbleInitializeFailedWithoutIdentitySignal : Signal
	{
		public OnNimbleInitializeFailedWithoutIdentitySignal() : base() 
		{
		}
	}

	public class HasIdentityConflictSignal : Signal<bool>
	{
		public HasIdentityConflictSignal() : base() 
		{
		}
	}

	public class StartSocialFlowSignal : Signal
	{
		public StartSocialFlowSignal() : base() 
		{
		}
	}

	/// <summary>
	/// The alternative ending, which finishes the bootstrap without any of the social service
	/// stages.
	/// </summary>
	public class StartDisabledSocialFlowSignal : Signal
	{
		public StartDisabledSocialFlowSignal() : base() 
		{
		}
	}

	public class FriendNotificationsConnectedSignal : Signal
	{
		public FriendNotificationsConnectedSignal() : base() 
		{
		}
	}
	
	public class SetupFriendNotificationsServiceFailedSignal : Signal
	{
		public SetupFriendNotificationsServiceFailedSignal() : base() 
		{
		}
	}

	public class RetrySetupFriendNotificationsSignal : Signal
	{
		public RetrySetupFriendNotificationsSignal() : base() 
		{
		}
	}

	public class PresenceServiceConnectedSignal : Signal
	{
		public PresenceServiceConnectedSignal() : base() 
		{
		}
	}
	
	public class SetupPresenceServiceFailedSignal : Signal
	{
		public SetupPresenceServiceFailedSignal() : base() 
		{
		}
	}

	public class RetrySetupPresenceServiceSignal : Signal
	{
		public RetrySetupPresenceServiceSignal() : base() 
		{
		}
	}

	public class SetupMessagingServiceFailedSignal : Signal
	{
		public SetupMessagingServiceFailedSignal() : base() 
		{
		}
	}

	public class RetrySetupMessagingServiceSignal : Signal
	{
		public RetrySetupMessagingServiceSignal() : base() 
		{
		}
	}

	public class MessagingServiceConnectedSignal : Signal
	{
		public MessagingServiceConnectedSignal() : base() 
		{
		}
	}

	public class AgeGateSelectionCompleteSignal : Signal
	{
		public AgeGateSelectionCompleteSignal() : base() 
		{
		}
	}
}
