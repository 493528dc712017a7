/*
 * Points the JSON data base class at the quests folder to load feature-unlock quest progression
 * data by id.
 */
namespace BravoNor.Game
{
    using BravoNor.Quests;

    public class JsonFeatureUnlockQuestDataService : JsonDataService<FeatureUnlockQuestProgression>
    {
        protected override string GetRelativePath()
        {
            return "DataAssets/Quests/";
        }
    }
}
