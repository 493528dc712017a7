namespace BravoNor.Application
{
    /// <summary>
    /// Makes a pack data collection loaded with the given pack definitions JSON.
    /// </summary>
    public interface PackDataCollectionFactory
    {
        PackDataCollection CreatePackDataCollection(string jsonData);
    }
}
