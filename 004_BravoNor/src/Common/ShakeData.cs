/*
 * Groups three float values for a shake: time, magnitude and decay. As a struct, it is copied on
 * assignment.
 */
namespace BravoNor.Common
{
    public struct ShakeData
    {
        public float Time;
        public float Magnitude;
        public float Decay;
    }
}
