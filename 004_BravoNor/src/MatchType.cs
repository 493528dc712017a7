/*
 * Holds two flags for a match, PvP and test, both false on creation; SetToPveMatch clears only the
 * PvP flag, and nothing resets the test flag.
 */
namespace BravoNor
{
	public class MatchType
	{
		private bool IsMatchPvp;
		private bool IsTestMatch;

		public MatchType()
		{
		}

		public virtual bool IsPvp()
		{
			return this.IsMatchPvp;
		}

		public void SetToPvpMatch()
		{
			IsMatchPvp = true;
		}

		public void SetToPveMatch()
		{
			IsMatchPvp = false;
		}

		public void SetToTestMatch()
		{
			IsTestMatch = true;
		}

		public bool IsTest()
		{
			return IsTestMatch;
		}
	}
}
