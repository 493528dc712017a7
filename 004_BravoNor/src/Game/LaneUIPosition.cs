/*
 * A slot in a lane. Invalid is minus one, so FrontSpot is zero.
 */
namespace BravoNor.Game
{
    public enum LaneUIPosition
    {
        Invalid = -1,
        FrontSpot,
        BackSpot,
    }
}
