/*
 * Supplies one fixed sound event name for the start of lane combat.
 */
using BravoNor;

namespace BravoNor.Common
{
	public class StartNewLaneCombatSoundEventNameBuilder : SoundEventNameBuilder
	{
		public StartNewLaneCombatSoundEventNameBuilder ()
		{
		}

		public string EventName
		{
			get { return "Play_UI_Game_Lane_Highlight"; }
		}
	}
}
