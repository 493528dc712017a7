/*
 * Maps a screen name to a UIBehaviorEntrySource. Two cases match enum member names through nameof,
 * and the rest match fixed screen strings. Any other name, including null, gives Unknown.
 */
using UnityEngine;

namespace BravoNor.CopernicusEvents
{
    public class UIBehaviorEntrySourceDecider
    {
        public UIBehaviorEntrySource GetEntrySource(string screenName)
        {
            switch (screenName)
            {
                // nameof yields "LandingScreen", so renaming the enum member also changes which
                // screen name matches.
                case nameof(UIBehaviorEntrySource.LandingScreen):
                    return UIBehaviorEntrySource.LandingScreen;
                case "PlantProgression":
                    return UIBehaviorEntrySource.PlantHq;
                case "ZombieProgression":
                    return UIBehaviorEntrySource.ZombieHq;
                case "PVEYouWon":
                    return UIBehaviorEntrySource.WinScreen;
                case "PVEYouLost":
                    return UIBehaviorEntrySource.LossScreen;
                case nameof(UIBehaviorEntrySource.PostGameNextGameScreen):
                    return UIBehaviorEntrySource.PostGameNextGameScreen;
                default:
                    return UIBehaviorEntrySource.Unknown;
            }
        }
    }
}
