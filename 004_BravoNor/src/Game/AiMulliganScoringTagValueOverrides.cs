using System;

namespace BravoNor.Game
{
    /// <summary>
    /// A mulligan score for cards carrying this tag.
    /// </summary>
    [Serializable]
    public class AiMulliganScoringTagValueOverrides
    {
        public string Tag;
        public float Score;
    }
}
