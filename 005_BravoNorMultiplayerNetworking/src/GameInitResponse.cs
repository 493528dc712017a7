/*
 * Holds the two base64 strings of a game-init reply, read from a parsed JSON dictionary by
 * SetData; IsValid then requires both to be non-empty before anything decodes them.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class GameInitResponse
    {
        public const string ENTITY_MODEL_KEY = "entityModel";
        public const string RNG_SEED_DATA_KEY = "rngSeedData";

        public string SerializedRngSeedData;
        public string SerializedEntityModel;

        public void SetData(Dictionary<string, object> data)
        {
            var json = new JsonValueProvider(data);
            SerializedRngSeedData = json.GetValue<string>(RNG_SEED_DATA_KEY);
            SerializedEntityModel = json.GetValue<string>(ENTITY_MODEL_KEY);
        }

        /// <summary>
        /// Checks only that the strings are present; whether they are valid base64 and deserialize
        /// is found out later, in PvpInitResponseExecutable.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrEmpty(SerializedRngSeedData)) return false;
            if (string.IsNullOrEmpty(SerializedEntityModel)) return false;
            return true;
        }
    }
}
