/*
 * Values are signed: Reverse is -1, so casting to int gives 1, -1 or 0.
 */
namespace BravoNor.Game
{
    public enum BlockMeterFillDirection
    {
        None = 0,
        Regular = 1,
        Reverse = -1
    }
}
