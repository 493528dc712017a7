/*
 * Constants for the project-relative source and target folders of data assets.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public class JsonEnabledAssetConstants
    {
        public const string SOURCE_FOLDER = "Assets/DataAssets";
        public const string TARGET_FOLDER = "Assets/Ship/DataAssets";
    }
}
