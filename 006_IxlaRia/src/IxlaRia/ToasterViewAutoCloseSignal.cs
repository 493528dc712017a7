/*
 * Declares only a parameterless strange signal with no behavior of its own.
 */
namespace IxlaRia
{
    public class ToasterViewAutoCloseSignal : strange.extensions.signal.impl.Signal
    {

    }
}
