using BravoNor.Quests;
using BravoNor.Engine.Data;
using BravoNor.Tutorial;

namespace BravoNor.LandingScreen
{
	/// <summary>
	/// Tutorial trigger for the quest unlock tutorial shown on the landing screen.
	/// </summary>
	public class QuestUnlockTutorialTrigger : TutorialTrigger
	{
		public bool ShouldTrigger()
		{
			// The trigger is only checked on server at this point.  It will be up to the
			// server to determine if it should trigger a client side tutorial.
			return true;
		}

		/// <summary>
		/// Returns a fixed 0 and an empty quest id because the server decides whether the tutorial
		/// fires.
		/// </summary>
		public int GetTriggerCount()
		{
			return 0;
		}

		public string GetFeatureUnlockQuestId()
		{
			return string.Empty;
		}

		public string GetTutorialViewPath()
		{
			return "Prefabs/FTUE/QuestUnlockTutorial";
		}

		public UserTag GetTutorialTag()
		{
			// The tag recorded for this tutorial, as returned by GetTutorialTag.
			return UserTag.HasSeenQuestsTutorial;
		}

		public bool IsDebugIgnoreSeenTag()
		{
			return false;
		}
	}
}
