using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// One campaign node: the setup of a match (both sides, the board, the scripted events), what
    /// is shown before and after it, and the rule switches it turns on.
    /// </summary>
    public class NodeConfig
    {
        public string Id;
        public PlayerConfig PlayerConfig;
        public PlayerConfig OpponentConfig;
        public BoardConfig BoardConfig;
        public PreGameConfig PreGameConfig;
        public PostGameConfig PostGameConfig;
        public RepresentationConfig RepresentationConfig;
        public List<GameEventConfig> GameEvents = new List<GameEventConfig>();
        public bool MustPlayAllPlayableCards;
        public bool DisableSurprisePhase;
        public bool HideSurpriseVisual;
        public bool DisableDynamicDifficulty;
        public bool EnableReadySetPlant;
        public bool DelayHeroIntros;
        public bool SkipHeroSelect;
        public float EloGainMultiplier = 1f;
    }
}
