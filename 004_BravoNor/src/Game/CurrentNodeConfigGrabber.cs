/*
 * Declares fetching the current NodeConfig, which is referenced by its full namespace path.
 */
namespace BravoNor.Game
{
    public interface CurrentNodeConfigGrabber
    {
        BravoNor.Core.Data.NodeConfig GrabCurrentConfig();
    }
}
