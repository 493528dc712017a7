using System.Collections.Generic;

/// <summary>
/// Mapping of events to their Wwise Event IDs
/// </summary>
public static partial class AudioEventList
{
    /// <summary>
    /// Keys use the default case-sensitive comparer, so an unlisted name throws
    /// KeyNotFoundException when read through the indexer.
    /// </summary>
    public static readonly Dictionary<string, uint> Events = new Dictionary<string, uint>
    {
        // music
        { "menu_music_play", 3653339591u },
        { "menu_music_stop", 2048377597u },
        { "pvp_music_play", 2707260868u },
        { "pvp_music_stop", 1703507866u },
    };
}
