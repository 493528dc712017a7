// Stand-in for the Unity player: the engine's part at the start, no more (filled by the engine stand-in's issue).
namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return 0;
        }
    }
}
