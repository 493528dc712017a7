/*
 * Binary data service for FriendRankDataMap that resolves cache files under Unity's persistent
 * data directory.
 */
using System.IO;
using BravoNor.Game;
using BravoNor.Services;
using UnityEngine;

namespace BravoNor.Social
{
    public class FriendRankJsonDataService : BinaryDataService<FriendRankDataMap>
    {
        protected override string GetRelativePath()
        {
            // The path ends with the platform separator so a file name can be appended directly.
            return string.Format("{0}{1}", UnityEngine.Application.persistentDataPath, Path.DirectorySeparatorChar);
        }
    }
}
