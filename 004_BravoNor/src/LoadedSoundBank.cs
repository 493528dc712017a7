/// <summary>
/// Pairs a sound bank handle with its count of users, which starts at one.
/// </summary>
public class LoadedSoundBank
{
    public SoundBankHandle Handle;
    public int RefCount = 1;

    public LoadedSoundBank(SoundBankHandle handle)
    {
        Handle = handle;
    }

    public void Unload()
    {
        Handle.Unload();
    }
}
