/*
 * Provides caching data services that load a file by id through an injected loader and deserialize
 * it. GetData checks the cache under the short id; on a miss it prefixes the subclass's relative
 * path, loads the content, deserializes it and stores the result. BinaryDataService fixes the
 * content to bytes and uses the fast binary serializer for reading and saving.
 */
using System.Collections.Generic;
using System.IO;
using BravoNor.Core.Services;
using BravoNor.Game;
using BravoNor.Utilities;

namespace BravoNor.Services 
{
    public abstract class FileReaderDataServiceBase<T, TFileContent, TContentProvider> : IFileReaderDataService<T>
        where T : class
        where TFileContent : class
        where TContentProvider : IDataResourcerLoader<TFileContent>
    {
        [Inject]
        public TContentProvider Loader { private get; set; } 

        protected readonly Dictionary<string, T> TForId = new Dictionary<string, T>();

        public T GetData(string id)
        {
            if (TForId.ContainsKey(id)) {
                return TForId[id];
            }
            // Example: if GetRelativePath returns "Cards/" and id is "a1", the loader is asked for
            // "Cards/a1", while the cache entry stays keyed by "a1".
            var realId = string.Format("{0}{1}", GetRelativePath(), id);
            var data = Deserialize(id, realId);
            TForId[id] = data;
            return data;
        }

        protected virtual T Deserialize(string id, string realId)
        {
            var content = GetContent(realId);
            var deserializedData = Deserialize(content);
            if (deserializedData != null) {
                return deserializedData;
            }
            // Throwing here happens before GetData stores anything, so a failed id is not cached
            // and is retried on the next call.
            throw new MissingJsonException(id);
        }

        private TFileContent GetContent(string realId)
        {
            return Loader.Load(realId);
        }

        protected abstract string GetRelativePath();

        protected abstract T Deserialize(TFileContent content);

    }

    public abstract class BinaryDataService<T> : FileReaderDataServiceBase<T, byte[], BinaryLoader>
        where T : class, FastJsonSerializer.IBinarySerializable
    {
        public virtual void SaveData(string id, T data)
        {
            var realId = string.Format("{0}{1}", GetRelativePath(), id);
            // FileMode.Create overwrites an existing file. TForId is not updated, so a value
            // already cached for this id stays as it was.
            FastJsonSerializer.FastBinarySerializer.Serialize(realId, data, FileMode.Create, FileAccess.Write);
        }

        protected override T Deserialize(byte[] fileBytes)
        {
            return FastJsonSerializer.FastBinaryDeserializer.Deserialize<T>(fileBytes);
        }
    }
}
