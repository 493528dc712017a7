/*
 * Provides two string loaders. StringReaderLocalLoader reads the file straight from FileSystem.
 * ResourceStringLoader loads a Unity TextAsset through ResourceLoader and returns its text, or
 * null when the asset is missing.
 */
using BravoNor.Utilities;
using UnityEngine;
using System;

namespace BravoNor.Game 
{
    public class StringReaderLocalLoader : IDataResourcerLoader<string>, StringReaderLoader
    {
        [Inject]
        public FileSystem FileSystem { private get; set; }

        public string Load(string id)
        {
            return FileSystem.LoadFile(id);
        }
    }

    public class ResourceStringLoader : IDataResourcerLoader<string>, StringLoader
    {
        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        public string Load(string id)
        {
            var file = ResourceLoader.LoadResource<TextAsset>(id);
            // A missing asset gives null rather than an exception, and callers must check for it.
            return file != null ? file.text : null;
        }

        public void LoadAsync(string id, Action<bool, string> onCompletion)
        {
            ResourceLoader.LoadResourceAsync<TextAsset>(id,
                textAsset =>
            {
                var loaded = textAsset != null;
                // The callback receives false with null text for a missing asset, and true with
                // the asset text otherwise.
                onCompletion.Invoke(loaded, loaded ? textAsset.text : null);
            });
        }
    }

}
