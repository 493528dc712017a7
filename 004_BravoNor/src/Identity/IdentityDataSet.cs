using System.Collections.Generic;

namespace BravoNor.Identity
{
    /// <summary>
    /// The data found for each conflicted persona, in the order of the persona list.
    /// </summary>
    public class IdentityDataSet
    {
        public List<IdentityDataSetEntry> DataSet = new List<IdentityDataSetEntry>();
    }
}
