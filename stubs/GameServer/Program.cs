// Stand-in for the game's servers (filled by the networking issues).
namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return 0;
        }
    }
}
