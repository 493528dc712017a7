using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// A campaign path: its nodes in order, how each is shown on the map, and the progression that
    /// follows it (empty when none).
    /// </summary>
    public class ProgressionConfig
    {
        public int Id;
        public string HeroId;
        public string TitleKey;
        public string MapPrefabName;
        public List<string> NodeIds = new List<string>();
        public List<string> RepresentationTypes = new List<string>();
        public string NextProgression;
    }
}
