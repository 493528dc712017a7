/*
 * Stores tag-to-text mappings without regard to case by lowercasing every tag on both add and
 * lookup, so "Gold" and "gold" share one entry.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public class InlineTextTagMapper
    {
        private readonly Dictionary<string, string> TagToTextDictionary = new Dictionary<string, string>();

        public bool GetTextForTag(string tag, out string text)
        {
            string lowercaseTag = tag.ToLower();

            bool textExists = TagToTextDictionary.TryGetValue(lowercaseTag, out text);
            return textExists;
        }

        public void AddTextForTag(string tag, string text)
        {
            // A repeated tag replaces the earlier text.
            TagToTextDictionary[tag.ToLower()] = text;
        }
    }
}
