using BravoNor;
using BravoNor.Engine;

/// <summary>
/// One sound bank: loads it through the resource loader and unloads it again.
/// </summary>
public interface SoundBankHandle
{
    void Load(ResourceLoader loader, ChannelLogger logger);

    void Unload();
}
