/*
 * Supplies the deserialization step for file-backed data services. Three variants parse the loaded
 * string as JSON, each with a different library. A fourth reads a binary cache file beside the
 * asset and rebuilds that cache from JSON whenever the binary read fails. The JSON variants return
 * null for a null or empty string instead of parsing it.
 */
namespace BravoNor.Game
{
    using FastJsonSerializer;
    using BravoNor.Engine;
    using BravoNor.Utilities;
    using BravoNor.Services;

    public abstract class BinaryJsonFallBackDataService<T> : BinaryDataService<T>
        where T : class, IBinarySerializable, IFastJsonDeserializable, new()
    {
        [Inject]
        public StringReaderLoader StringLoader { private get; set; }

        [Inject]
        public FileSystem FileSystem { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        protected override T Deserialize(string id, string realId)
        {
            // The cache path is the resolved id with ".bin" appended, so "Decks/Starter" becomes
            // "Decks/Starter.bin".
            var binPath = string.Format("{0}.bin", realId);

            try
            {
                // Reads the .bin file when it exists, otherwise passes the raw id to the base
                // binary loader, with an empty string as the id argument.
                return base.Deserialize(string.Empty, FileSystem.FileExists(binPath) ? binPath : realId);
            }
            catch (System.Exception e)
            {
                return ConverFromJson(realId, binPath, e);
            }
        }

        /// <summary>
        /// Parses the JSON asset, then rewrites the binary cache from the result so the next
        /// Deserialize for this id can read the .bin file. The failure that led here is only logged
        /// at verbose level.
        /// </summary>
        private T ConverFromJson(string realId, string binPath, System.Exception e)
        {
            Logger.LogVerbose("RESOURCE_LOADING", string.Format("Failing back to JSON file for: {0}\n{1}", binPath, e));

            var jsonStr = StringLoader.Load(realId);
            var jsonObj = string.IsNullOrEmpty(jsonStr) ? null : FastJsonDeserializer.Deserialize<T>(jsonStr);

            // An existing cache file that just failed to load is removed before the new one is
            // written with FileMode.Create.
            if(FileSystem.FileExists(binPath))
            {
                FileSystem.DeleteFile(binPath);
            }

            FastBinarySerializer.Serialize(binPath, jsonObj, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // The caller gets the object parsed from JSON, not a reread of the file just written.
            return jsonObj;
        }
    }

    public abstract class MiniJsonDataService<T> : FileReaderDataServiceBase<T, string, StringLoader>
        where T : class
    {
        protected override T Deserialize(string jsonString)
        {
            // The as-cast yields null whenever MiniJSON's generic result is not of type T.
            return string.IsNullOrEmpty(jsonString) ? null : MiniJSON.Json.Deserialize(jsonString) as T;
        }
    }

    public abstract class FastJsonDataService<T> : FileReaderDataServiceBase<T, string, StringReaderLoader>
        where T : class, IFastJsonDeserializable, new()
    {
        protected override T Deserialize(string jsonString)
        {
            return string.IsNullOrEmpty(jsonString) ? null : FastJsonDeserializer.Deserialize<T>(jsonString);
        }
    }

    public abstract class JsonDataService<T> : FileReaderDataServiceBase<T, string, StringLoader>
        where T : class
    {
        [Inject]
        public BravoNor.Engine.Data.JsonClassDeserializationWrapper Serializer { private get; set; }

        protected override T Deserialize(string jsonString)
        {
            // Deserializes by the runtime type of T through the injected wrapper; a result of
            // another type becomes null through the as-cast.
            return string.IsNullOrEmpty(jsonString) ? null : Serializer.Deserialize(typeof(T), jsonString) as T;
        }
    }
}
