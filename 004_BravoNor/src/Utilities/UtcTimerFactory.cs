/*
 * Timer factory that returns a new Timer on every call.
 */
using LanroNix.Utilities;

namespace BravoNor.Utilities {
    public class UtcTimerFactory : TimerFactory {
        public ITimer GetTimer() {
            return new Timer();
        }
    }
}
