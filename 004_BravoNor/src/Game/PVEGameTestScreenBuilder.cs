/*
 * Builds the test game screen from its own prefab and always reports the generic PVE presence key.
 */
using BravoNor.Social;

namespace BravoNor.Game
{
    public class PVEGameTestScreenBuilder : GameScreenBuilder
    {
        protected override string GetScreenPrefabPath()
        {
            return "Prefabs/UI/Game/PVEGameTest";
        }

        protected override HeroesPresenceKey GetPresenceKey()
        {
            return HeroesPresenceKey.GamePve;
        }
    }

}
