/*
 * Serializable craft request and response shapes: a card id with an amount, and the sparks gained
 * and spent.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Crafting
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class CraftCardDto
    {
        public int cardId = 0;
        /// <summary>
        /// Defaults to one card unless set.
        /// </summary>
        public int amount = 1;
    }

    [Serializable]
    [ExcludeFromCodeCoverage]
    public class CraftCardResponseDto
    {
        public int sparksGained = 0;
        public int sparksSpent = 0;
    }
}
