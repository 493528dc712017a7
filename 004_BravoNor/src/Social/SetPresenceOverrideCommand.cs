/*
 * Applies a temporary presence override. The first override saves the current presence key in
 * SocialPresenceOverrideModel and sets the requested one. Later overrides are ignored until the
 * model's OverrideSet flag is cleared. SetPresenceOverrideSignal carries the requested
 * HeroesPresenceKey.
 */
using BravoNor.Engine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    public class SetPresenceOverrideSignal : Signal<HeroesPresenceKey>
    {        
    }
    
	public class SetPresenceOverrideCommand : Command
	{
        [Inject]
        public HeroesPresenceKey PresenceKey { private get; set; }

        [Inject]
        public SocialService SocialService { private get; set; }

        [Inject]
        public SocialPresenceOverrideModel SocialPresenceOverrideModel { private get; set; }
        
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        
        public override void Execute()
        {
            ChannelLogger.LogVerbose("SOCIAL", () => {return "SetPresenceOverrideCommand " + PresenceKey;});
            
            // The model holds only one saved value, so this check keeps a second override from
            // replacing the presence to restore.
            if (SocialPresenceOverrideModel.OverrideSet == false)
            {
                SocialPresenceOverrideModel.OverrideSet = true;

                // Read before SetPresenceStatus so the saved key is the presence in effect before
                // the override.
                SocialPresenceOverrideModel.PresenceToSetOnClear = SocialService.GetPresenceStatusKey();
                ChannelLogger.LogVerbose("SOCIAL", () => {return "SetPresenceOverrideCommand -- Override NOT set, saving " + SocialPresenceOverrideModel.PresenceToSetOnClear;});

                SocialService.SetPresenceStatus(PresenceKey.ToString());
            }
        }
	}
}
