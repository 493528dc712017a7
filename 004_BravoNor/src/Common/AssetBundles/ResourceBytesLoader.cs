using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
    /// <summary>
    /// Reads the raw bytes of a text asset through the resource loader, from a bundle or from
    /// Resources.
    /// </summary>
    public class ResourceBytesLoader : BytesLoader
    {
        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        /// <summary>
        /// Null when no asset has that id.
        /// </summary>
        public byte[] Load(string id)
        {
            TextAsset asset = ResourceLoader.LoadResource<TextAsset>(id);
            return asset != null ? asset.bytes : null;
        }
    }
}
