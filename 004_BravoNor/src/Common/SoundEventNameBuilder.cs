/*
 * Declares a read-only EventName string property for a sound event.
 */
namespace BravoNor.Common
{
    public interface SoundEventNameBuilder
    {
        string EventName { get; }
    }
}
