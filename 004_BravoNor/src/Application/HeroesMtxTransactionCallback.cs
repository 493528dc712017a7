namespace BravoNor.Application
{
    /// <summary>
    /// Called at a stage of a purchase transaction.
    /// </summary>
    public delegate void HeroesMtxTransactionCallback(HeroesNimbleMtxTransaction transaction);
}
