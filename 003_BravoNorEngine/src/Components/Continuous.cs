/*
 * Data-free marker; only its presence on an entity carries meaning.
 */
namespace BravoNor.Engine.Components
{
    public class Continuous : MarkerComponent
    {
    }
}
