/*
 * Converts challenge metadata to and from JSON with Unity's JsonUtility, turning any exception
 * into a failure value instead of letting it escape.
 */
using UnityEngine;

namespace BravoNor.Social
{
    public class HeroesChallengeMetadataParser
    {
        /// <summary>
        /// Returns null on any exception; the challenge menu treats null as unreadable opponent
        /// metadata and cancels the challenge.
        /// </summary>
        public HeroesChallengeMetadata ParseFromMetadataString(string metadataString)
        {
            try
            {
                HeroesChallengeMetadata result = JsonUtility.FromJson<HeroesChallengeMetadata>(metadataString);
                return result;
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns an empty string when serialization throws.
        /// </summary>
        public string ParseToMetadataString(HeroesChallengeMetadata metadataObject)
        {
            try
            {
                string result = JsonUtility.ToJson(metadataObject);
                return result;
            }
            catch (System.Exception)
            {
            }

            return string.Empty;
        }
    }
}
