using System.Collections.Generic;
using Newtonsoft.Json;

namespace ValidationAndParsing
{
    /// <summary>
    /// The pack definitions of DataAssets/Store/PackData, read from JSON of the form
    /// {"Packs": [{"Id": ..., "Slots": [{"GroupsWithChance": [{"Chance": ..., "Group": {"Cards": [...], "Heroes": [...]}}]}]}]}.
    /// </summary>
    public class PackDefinitionCatalog
    {
        private class PackDataFile
        {
            public List<PackDefinition> Packs = new List<PackDefinition>();
        }

        private readonly Dictionary<string, PackDefinition> Definitions = new Dictionary<string, PackDefinition>();

        public PackDefinitionCatalog(string jsonData)
        {
            var file = JsonConvert.DeserializeObject<PackDataFile>(jsonData);
            if (file == null || file.Packs == null)
            {
                return;
            }
            foreach (var pack in file.Packs)
            {
                Definitions[pack.Id] = pack;
            }
        }

        /// <summary>
        /// Null for an id the data does not define.
        /// </summary>
        public PackDefinition Lookup(string packId)
        {
            PackDefinition definition;
            Definitions.TryGetValue(packId, out definition);
            return definition;
        }
    }
}
