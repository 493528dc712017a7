/// <summary>
/// The sound mix: the music and sound-effect volumes the player set (0 to 100), handed to the
/// sound engine as its volume parameters.
/// </summary>
public class MixManager
{
    public const string MUSIC_VOLUME_RTPC = "MusicVolume";
    public const string SFX_VOLUME_RTPC = "SFXVolume";

    private static MixManager Instance;

    public static MixManager GetInstance()
    {
        return Instance ?? (Instance = new MixManager());
    }

    public void SetMusicVolume(float volume)
    {
        AkSoundEngine.SetRTPCValue(MUSIC_VOLUME_RTPC, volume);
    }

    public void SetSFXVolume(float volume)
    {
        AkSoundEngine.SetRTPCValue(SFX_VOLUME_RTPC, volume);
    }
}
