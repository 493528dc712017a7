using System.Collections.Generic;

namespace BravoNor.Common
{
public class LaneCombatStartSoundEventParametersBuilder : SoundEventParametersBuilder {
	private readonly int Lane;

    /// <summary>
    /// Expects ids on the 140-based lane numbering.
    /// </summary>
    public LaneCombatStartSoundEventParametersBuilder(int laneId){
		Lane = laneId;
	}
	public Dictionary<AudioRTPCList, object> Parameters {get{
		//Decrement lane ID to come into line with the combat (audio) lane convention
		var combatLaneIndex = Lane - 140;
		var parameters = new Dictionary<AudioRTPCList, object>{
			{AudioRTPCList.COMBAT_ACTIVELANE_RTPC, combatLaneIndex}
		};
		return parameters;
	}}
}
}
