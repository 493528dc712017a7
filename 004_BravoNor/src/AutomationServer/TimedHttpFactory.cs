/*
 * Produces timed HTTP clients by wrapping each client created by the factory injected under the
 * key below. All wrappers share the injected time recorder.
 */
using BravoNor.Multiplayer.Networking;

namespace BravoNor.AutomationServer
{
    public class TimedHttpFactory : HttpFactory
    {
        /// <summary>
        /// The wrapped factory is injected under this name, so the unwrapped factory must be bound
        /// with the same key.
        /// </summary>
        public const string HTTP_FACTORY_KEY = "RealHttpFactory";

        [Inject(HTTP_FACTORY_KEY)]
        public HttpFactory WrappedFactory { private get; set; }

        [Inject]
        public AutomationTimeRecorder TimeRecorder { private get; set; }

        /// <summary>
        /// Each creation method calls its matching method on the wrapped factory, so the choice of
        /// Unity or non-Unity transport is kept.
        /// </summary>
        public IHttp Create()
        {
            var wrappedHttp = WrappedFactory.Create();
            return new TimedHttp(wrappedHttp, TimeRecorder);
        }

        public IHttp CreateWithoutUsingUnity()
        {
            var wrappedHttp = WrappedFactory.CreateWithoutUsingUnity();
            return new TimedHttp(wrappedHttp, TimeRecorder);
        }

        public IHttp CreateUsingOnlyUnity()
        {
            var wrappedHttp = WrappedFactory.CreateUsingOnlyUnity();
            return new TimedHttp(wrappedHttp, TimeRecorder);
        }
    }
}
