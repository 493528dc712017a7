namespace BravoNor.Core.Data
{
    /// <summary>
    /// Met by opening the named screen once.
    /// </summary>
    public class NavigateToScreenQuestEventConfig : QuestEventConfig
    {
        public string ScreenName = string.Empty;

        public override int GetGoal()
        {
            return 1;
        }
    }
}
