/*
 * Data-free marker tagged with the Terrain interface; presence alone matters.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class GrassTerrain : MarkerComponent, Terrain
    {
    }
}
