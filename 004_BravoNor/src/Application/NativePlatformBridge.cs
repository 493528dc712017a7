namespace BravoNor.Application {
    /// <summary>
    /// The device's locale as the platform reports it: country, language and script codes.
    /// </summary>
    public interface NativePlatformBridge {
        string GetRawCountryCode();
        string GetRawLanguageCode();
        string GetRawLanguageScriptCode();
    }
}
