using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace BravoNor.Application
{
    /// <summary>
    /// Gathers text and writes it out through Debug.Log in chunks that stay under the limit. Every
    /// chunk starts with the same header.
    /// </summary>
    public class MassTextLogger
    {
        // Unity seems to allow upto 16000 characters with Debug.Log
        // which is true for iOS and for Android, for some reason it
        // only logs up to 4000 max per log.

        private const int UNITY_LOG_LIMIT_MORE_OR_LESS = 16000;

        private string StarterText;
        private StringBuilder BuilderBuddy;

        public MassTextLogger(string header)
        {
            Start(header);
        }

        public MassTextLogger(string format, params object[] args)
        {
            StartFormat(format, args);
        }

        public static void LogList(IEnumerable<object> thingsToLog, string topText = null)
        {
            if (string.IsNullOrEmpty(topText))
            {
                // This header is used when none is given. Both null and empty count as none.
                topText = "Logging a list\n";
            }

            var massText = new MassTextLogger(topText);

            foreach (var thing in thingsToLog)
            {
                massText.AppendFormat(" - {0}\n", thing.ToString());
            }

            massText.Dump();
        }

        public void Start(string header)
        {
            StarterText = (header + "\n");
            // Initialize StringBuilder with starter text, add extra for new line
            BuilderBuddy = new StringBuilder(StarterText);
        }

        public void StartFormat(string format, params object[] args)
        {
            // Unlike Start, no newline is added after the formatted header.
            StarterText = string.Format(format, args);
            // Initialize StringBuilder with starter text
            BuilderBuddy = new StringBuilder(StarterText);
        }

        /// <summary>
        /// Takes in a string argument that will be added to the current string
        /// builder.  If the new string is longer than allowed, then the pre existing
        /// string will be printed to the debugger and a new one started.
        /// Then the new string is appended onto the end of the current 
        /// one we have
        /// </summary>
        /// <param name="newString">New string to be appended</param>
        public void Append(string newString)
        {
            int currentLength = BuilderBuddy.Length + newString.Length;
            // When the next piece would reach the limit, the buffer is logged and a new one is
            // started with the header. For example, 15990 buffered plus 20 new gives 16010, so the
            // buffer is dumped and the 20 characters begin the next chunk. A single piece longer
            // than the limit is still appended whole.
            if (currentLength >= UNITY_LOG_LIMIT_MORE_OR_LESS)
            {
                // This line will print the string and if we need to keep going, start over
                // with this string having been dumped and our new string being the first
                // part of a new string
                Dump();
                BuilderBuddy = new StringBuilder(StarterText);
            }

            BuilderBuddy.Append(newString);
        }

        public void AppendFormat(string format, params object[] args)
        {
            Append(string.Format(format, args));
        }

        public void Dump()
        {
            // Dump does not clear the buffer, so calling it twice logs the same text again.
            Debug.Log(BuilderBuddy);
        }
    }
}
