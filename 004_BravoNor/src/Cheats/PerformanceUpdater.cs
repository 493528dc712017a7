namespace BravoNor.Cheats
{
    /// <summary>
    /// One group of performance metrics: samples its data and writes it to the overlay view.
    /// </summary>
    public interface PerformanceUpdater
    {
        void UpdateData();

        void UpdateView();
    }
}
