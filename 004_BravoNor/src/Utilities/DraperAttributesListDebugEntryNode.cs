/*
 * Shows the current Draper attributes as a debug detail list, rebuilding them from the builder on
 * every GetDetails call. Each entry is a "key : value" line, and the lines are sorted
 * alphabetically as whole strings.
 */
using System.Collections.Generic;
using BravoNor.Draper;

namespace BravoNor.Utilities
{
    public class DraperAttributesListDebugEntryNode : DetailListDebugEntryNode
    {
        private readonly DraperAttributesBuilderInterface DraperAttributesBuilder;

        public DraperAttributesListDebugEntryNode(DraperAttributesBuilderInterface draperAttributesBuilder)
        {
            DraperAttributesBuilder = draperAttributesBuilder;
        }

        public override IList<string> GetDetails()
        {
            var sortedDetails = new SortedList<string, string>();
            var currentAttributes = DraperAttributesBuilder.BuildCurrentAttributes();

            foreach (var attributesPair in currentAttributes)
            {
                var detail = $"{attributesPair.Key} : {attributesPair.Value}";
                sortedDetails.Add(detail, detail);
            }

            return sortedDetails.Values;
        }
    }
}
