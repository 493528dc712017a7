using System;

/// <summary>
/// The music clock: the music engine's beat and bar callbacks come in here and go out as events
/// carrying the duration of the next beat or bar, in seconds.
/// </summary>
public class MusicManager
{
    private static MusicManager Instance;

    public event Action<float> OnMusicBeat = delegate { };
    public event Action<float> OnMusicBar = delegate { };

    public static MusicManager GetInstance()
    {
        return Instance ?? (Instance = new MusicManager());
    }

    public void MusicBeat(float nextBeatDuration)
    {
        OnMusicBeat(nextBeatDuration);
    }

    public void MusicBar(float nextBarDuration)
    {
        OnMusicBar(nextBarDuration);
    }
}
