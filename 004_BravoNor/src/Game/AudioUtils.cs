namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// The audio category of a card, which the sound engine takes for the "last drawn/played card
    /// type" values.
    /// </summary>
    public class AudioUtils
    {
        public const string SUPERPOWER = "Superpower";
        public const string FIGHTER = "Fighter";
        public const string TRICK = "Trick";

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        public string GetAudioCardType(int cardEntityId)
        {
            if (CardTypeUtils.IsSuperPower(cardEntityId))
            {
                return SUPERPOWER;
            }
            if (CardTypeUtils.IsFighterCard(cardEntityId))
            {
                return FIGHTER;
            }
            return TRICK;
        }
    }
}
