using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
    public class SunCountIncrementor
    {
        [Inject]
        public TurnCountGetter TurnCountGetter { private get; set; }

        /// <summary>
        /// Each turn grants as much sun as its number. Read at turn end after the turn counters
        /// have moved on, so it is the coming turn's number.
        /// </summary>
        public int GetSunCountIncrement()
        {
            return TurnCountGetter.GetTurnCount();
        }
    }
}
