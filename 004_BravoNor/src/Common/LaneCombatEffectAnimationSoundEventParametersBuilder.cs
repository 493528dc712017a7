/*
 * Builds the audio RTPC values sent with a lane combat effect animation's sound event. The
 * constructor stores counts and card stats, most of them optional with null or zero defaults.
 * Parameters then chooses a set based on the animation's runtime type and builds a new dictionary
 * on each read.
 */
using System.Collections.Generic;
using Assets.Scripts.Game;
using BravoNor.Game;

namespace BravoNor.Common
{
public class LaneCombatEffectAnimationSoundEventParametersBuilder : SoundEventParametersBuilder {
    private readonly EffectAnimation EffectAnimation;
    private readonly bool IsLocal;
    private readonly int SidekicksAmount;
	private readonly string AudioCardType;
	private readonly int CardHealth;
	private readonly int CardAttack;
    private readonly int OtherSidekicksAmount;
    private readonly int TotalSidekicksAmount;

    public LaneCombatEffectAnimationSoundEventParametersBuilder(EffectAnimation effectAnimation, bool isLocal, int sidekicksAmount, string audioCardType = null, int cardHealth = 0, int cardAttack = 0, int otherSidekicksAmount = 0, int totalSidekicksAmount = 0) {
        EffectAnimation = effectAnimation;
        IsLocal = isLocal;
        SidekicksAmount = sidekicksAmount;
		AudioCardType = audioCardType;
		CardHealth = cardHealth;
		CardAttack = cardAttack;
        OtherSidekicksAmount = otherSidekicksAmount;
        TotalSidekicksAmount = totalSidekicksAmount;
    }

    public Dictionary<AudioRTPCList, object> Parameters{ get{
		//Build card parameters for PlayCardToLaneAnimation for Card EventType
		if (EffectAnimation is PlayCardToLaneAnimation){
			var rtpcParameters = new Dictionary<AudioRTPCList, object>{
				{AudioRTPCList.METACARDSLASTPLAYEDTYPERTPC, AudioCardType},
				{AudioRTPCList.METACARDSLASTPLAYEDDEFENSERTPC, CardHealth},
				{AudioRTPCList.METACARDSLASTPLAYEDATTACKRTPC, CardAttack}
			};
			return rtpcParameters;
		}
		//Build phase change parameters for UpdatePhaseIndicatorAnimation for Phase EventType
		if (EffectAnimation is UpdatePhaseIndicatorEffectAnimation) {
            // IsLocal decides which side gets SidekicksAmount. When true, with 2 own and 1 other
            // sidekick, the player gets 2 and the opponent 1; when false, they swap, so the
            // opponent gets 2 and the player 1.
            var sidekickParamName = IsLocal ? AudioRTPCList.PLAYERSIDEKICKSNUMBERINPLAYRTPC : AudioRTPCList.OPPONENTSIDEKICKSNUMBERINPLAYRTPC;
            var otherSidekickParamName = !IsLocal ? AudioRTPCList.PLAYERSIDEKICKSNUMBERINPLAYRTPC : AudioRTPCList.OPPONENTSIDEKICKSNUMBERINPLAYRTPC;
			var rtpcParameters = new Dictionary<AudioRTPCList, object>{
				{sidekickParamName, SidekicksAmount},
                {otherSidekickParamName, OtherSidekicksAmount},
                {AudioRTPCList.TOTALSIDEKICKSNUMBERINPLAYRTPC, TotalSidekicksAmount}
			};
			return rtpcParameters;
		}
		// Any other animation type gets null rather than an empty set.
		return null;
	}}
}
}
