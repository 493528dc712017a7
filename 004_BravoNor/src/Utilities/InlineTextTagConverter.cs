/*
 * Replaces tags embedded in text with mapped strings, in two passes. The first pass handles
 * square-bracket tags looked up in an InlineTextTagMapper; the second handles pipe-delimited tags
 * translated by the LocalizationMapper. Each pass scans for an opening and a closing character and
 * splits an optional '=' parameter off the tag. When that pass's validator knows the name, it
 * appends the mapped text formatted with the parameter; unknown tags stay as written. The
 * validators are created in the post-construct hook, so Convert works only after injection has
 * filled both mappers.
 */
using System;
using System.Text;

namespace BravoNor.Utilities
{
    public class InlineTextTagConverter
    {
        public const char TAG_OPENING_CHARACTER = '[';
        public const char TAG_CLOSING_CHARACTER = ']';
        /// <summary>
        /// Opening and closing are the same character, so the closer search that starts after an
        /// opener finds the next pipe, and pipes pair left to right.
        /// </summary>
        public const char LOCTAG_OPENING_CHARACTER = '|';
        public const char LOCTAG_CLOSING_CHARACTER = '|';
        public const char PARAM_SPLIT_CHAR = '=';

        [Inject]
        public InlineTextTagMapper InlineTextTagMapper { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        /// <summary>
        /// Both stay null until CreateValidatorAndConverters runs after injection.
        /// </summary>
        private InlineTextTagValidatorAndConverter InlineTextTagValidatorAndConverterInstance;
        private LocalizedTextTagValidatorAndConverter LocalizedTextTagValidatorAndConverterInstance;

        public InlineTextTagConverter() { }

        [PostConstruct]
        public void CreateValidatorAndConverters()
        {
            InlineTextTagValidatorAndConverterInstance = new InlineTextTagValidatorAndConverter(InlineTextTagMapper);
            LocalizedTextTagValidatorAndConverterInstance = new LocalizedTextTagValidatorAndConverter(LocalizationMapper);
        }

        public virtual string Convert(string originalText)
        {
            // Bracket tags are converted before pipe tags, so if a bracket mapping's text contains
            // pipe tags, the second pass translates them.
            string afterLocTagConversion = ConvertText(originalText, InlineTextTagValidatorAndConverterInstance,
                TAG_OPENING_CHARACTER, TAG_CLOSING_CHARACTER);
            string afterBasicTagConversion = ConvertText(afterLocTagConversion, LocalizedTextTagValidatorAndConverterInstance,
                LOCTAG_OPENING_CHARACTER, LOCTAG_CLOSING_CHARACTER);
            return afterBasicTagConversion;
        }

        private string ConvertText(string originalText, TagValidatorAndConverter validatorAndConverter, char openChar, char closeChar)
        {
            StringBuilder convertedString = new StringBuilder();

            int searchIndex = 0;
            int currentTagStartIndex = 0;
            int currentTagEndIndex = 0;
            string currentTag = null;
            // Each loop finds the next tag from searchIndex and copies the plain text before it.
            // It then either replaces the whole tag or emits only the opener and resumes one past
            // it. For example, in "a[x]b" with x unmapped, "a[" is copied and the search restarts
            // at "x]b". With pipes, an unknown tag's closing pipe can become the next opener.
            while (FindFirstTag(originalText, searchIndex, openChar, closeChar, ref currentTag, ref currentTagStartIndex, ref currentTagEndIndex))
            {
                convertedString.Append(originalText, searchIndex, currentTagStartIndex - searchIndex);

                string tagName = currentTag;
                string tagParam = null;
                // With no '=', SplitParam leaves tagName as the whole tag and tagParam as null.
                bool hasParam = SplitParam(currentTag, PARAM_SPLIT_CHAR, ref tagName, ref tagParam);

                if (validatorAndConverter.HasTag(tagName))
                {
                    string tagReplacement = validatorAndConverter.ConvertTag(tagName);
                    if (hasParam)
                    {
                        // The mapped text acts as a format string: if "coins" maps to "{0} gold",
                        // then [coins=5] gives "5 gold".
                        tagReplacement = FormatWithParam(tagReplacement, tagParam);
                    }
                    convertedString.Append(tagReplacement);
                    searchIndex = currentTagEndIndex + 1; // Continue after closing tag.
                }
                else
                {
                    convertedString.Append(originalText, currentTagStartIndex, 1); // Copy the opening tag
                    searchIndex = currentTagStartIndex + 1; // Continue after opening tag
                }
            }

            // Once no complete tag remains, everything from searchIndex to the end is copied
            // unchanged, including an opener that has no closer.
            int remainingCharacterCount = originalText.Length - searchIndex;
            convertedString.Append(originalText, searchIndex, remainingCharacterCount);

            return convertedString.ToString();
        }

        private static bool FindFirstTag(string text, int startSearchIndex, char openChar, char closeChar,
            ref string tag, ref int tagStartIndex, ref int tagEndIndex)
        {
            // Returns false when there is no opener, or when the opener has no closer after it;
            // either case ends the caller's loop.
            int tagStart = text.IndexOf(openChar, startSearchIndex);
            if (tagStart < 0)
            {
                return false;
            }

            int tagEnd = text.IndexOf(closeChar, tagStart + 1);
            if (tagEnd < 0)
            {
                return false;
            }

            tagStartIndex = tagStart;
            tagEndIndex = tagEnd;
            // The tag is the text strictly between the two characters: "[a]" gives "a", and "[]"
            // gives an empty string.
            tag = text.Substring(tagStart + 1, tagEnd - tagStart - 1);
            return true;
        }

        public static bool SplitParam(string tag, char splitChar, ref string tagLabel, ref string tagParam)
        {
            // Only the first '=' splits, so "k=a=b" yields label "k" and param "a=b". With no '=',
            // the ref arguments keep what was passed in.
            int splitIndex = tag.IndexOf(splitChar);
            if (splitIndex == -1)
            {
                return false; 
            }
            tagLabel = tag.Substring(0, splitIndex);
            tagParam = tag.Substring(splitIndex + 1, tag.Length - splitIndex -1);
            return true;
        }

        public static string FormatWithParam(string tag, string param)
        {
            // string.Format throws FormatException when the mapped text has malformed braces or an
            // index above 0.
            return string.Format(tag, param);
        }

        private interface TagValidatorAndConverter
        {
            bool HasTag(string tag);
            string ConvertTag(string tag);
        }

        /// <summary>
        /// Adapts the mapper, whose lookup lowercases the tag, to the validator interface; both
        /// methods perform the same lookup.
        /// </summary>
        private class InlineTextTagValidatorAndConverter : TagValidatorAndConverter
        {
            private readonly InlineTextTagMapper TagMapper;

            public InlineTextTagValidatorAndConverter(InlineTextTagMapper tagMapper)
            {
                TagMapper = tagMapper;
            }

            public bool HasTag(string tag)
            {
                string ignored;
                return TagMapper.GetTextForTag(tag, out ignored);
            }

            public string ConvertTag(string tag)
            {
                string convertedTag;
                TagMapper.GetTextForTag(tag, out convertedTag);
                return convertedTag;
            }
        }

        /// <summary>
        /// HasTag is checked before ConvertTag, so this path never emits the missing-key marker
        /// that TranslateString returns.
        /// </summary>
        private class LocalizedTextTagValidatorAndConverter : TagValidatorAndConverter
        {
            public const char TAG_SPLIT_CHAR = '=';

            private readonly LocalizationMapper LocalizationMapper;

            public LocalizedTextTagValidatorAndConverter(LocalizationMapper mapper)
            {
                LocalizationMapper = mapper;
            }

            public bool HasTag(string tag)
            {
                return LocalizationMapper.HasKey(tag);
            }

            public string ConvertTag(string tag)
            {
                return LocalizationMapper.TranslateString(tag);
            }
        }
    }
}
