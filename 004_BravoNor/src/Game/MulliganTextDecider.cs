/*
 * Chooses the mulligan speech bubble text. It picks the plant or zombie message key depending on
 * which side the local player chose, then translates that key through LocalizationMapper.
 * MulliganViewMediator calls it once when it registers.
 */
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class MulliganTextDecider
    {
        private const string PLANTS_TEXT_KEY = "MULLIGAN_PLANT_MESSAGE";
        private const string ZOMBIES_TEXT_KEY = "MULLIGAN_ZOMBIE_MESSAGE";

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        public string GetSpeechBubbleText()
        {
            var key = GameConfig.LocalPlayerChosePlants()
                ? PLANTS_TEXT_KEY
                : ZOMBIES_TEXT_KEY;

            var translatedString = LocalizationMapper.TranslateString(key);

            return translatedString;
        }
    }
}
