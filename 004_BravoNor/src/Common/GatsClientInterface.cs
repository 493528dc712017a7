using System;
using LanroNix.Utilities;
using strange.extensions.signal.impl;
using BravoNor.Game;

namespace BravoNor.Common
{
    /// <summary>
    /// The remote configuration (GATS) client: throttle sampling values and typed properties, each
    /// getter giving the default when the key is missing; the environment getters read the key
    /// followed by the build environment's name. RefreshSignal fires when a fetch came in.
    /// </summary>
    public interface GatsClientInterface
    {
        Signal RefreshSignal { get; }
        void Initialize(GatsKeyProvider keyProvider);
        Boolean IsInitialized();
        void Update();
        GATSClient GetGats();
        Double GetSamplingValueFor(string key);
        float GetFloatProperty(String key, float defaultValue);
        Int32 GetIntegerProperty(String key, Int32 defaultValue);
        Boolean GetBooleanProperty(String key, Boolean defaultValue = false);
        String GetStringProperty(String key, String defaultValue);
        String GetEnvironmentStringProperty(String key, String defautValue);
        Int32 GetEnvironmentIntegerProperty(String key, Int32 defautValue);
        Boolean GetEnvironmentBooleanProperty(String key, Boolean defautValue);
        String GetLocalFilePath();
    }
}
