/*
 * Holds shared state: an override flag, plus the presence key to apply once the override clears.
 */
using UnityEngine;

namespace BravoNor.Social
{
	public class SocialPresenceOverrideModel 
	{
		public bool OverrideSet = false;
		public string PresenceToSetOnClear =  null;
	}
}
