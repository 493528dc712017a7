using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Makes IHttp instances that send real requests and report back on the frame loop of the
    /// injected routine runner. This build has no separate engine web stack, so all three kinds
    /// send through the same client.
    /// </summary>
    public class RealHttpFactory : HttpFactory
    {
        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        public IHttp Create()
        {
            return new RealHttp(RoutineRunner);
        }

        public IHttp CreateWithoutUsingUnity()
        {
            return new RealHttp(RoutineRunner);
        }

        public IHttp CreateUsingOnlyUnity()
        {
            return new RealHttp(RoutineRunner);
        }
    }
}
