using System.Collections.Generic;
using BravoNor.Common;

namespace BravoNor.Draper
{
    /// <summary>
    /// Builds every known attribute from GATS properties named with the prefix, for example
    /// "DraperCheat_" plus the attribute name.
    /// </summary>
    public class GatsDraperAttributesBuilder : DraperAttributesBuilderInterface
    {
        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public GatsClientInterface GatsClient { private get; set; }

        private const string GATS_ATTRIBUTE_PREFIX = "DraperCheat_";

        public Dictionary<string, string> BuildCurrentAttributes()
        {
            return GetAttributes();
        }

        private Dictionary<string, string> GetAttributes()
        {
            var attributes = new Dictionary<string, string>();

            // Use the AllAttributeNames set to do the iteration, and see if there's an override for the attribute
            foreach (var attributeName in DraperAttributeNames.AllAttributeNames)
            {
                var gatsKey = GATS_ATTRIBUTE_PREFIX + attributeName;
                // An attribute with no GATS property is still sent, with an empty string as its
                // value.
                var gatsValue = GatsClient.GetStringProperty(gatsKey, string.Empty);
                attributes.Add(attributeName, gatsValue);
            }

            return attributes;
        }
    }
}
