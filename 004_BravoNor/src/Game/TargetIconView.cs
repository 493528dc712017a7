/*
 * An icon whose target state can be set and whose hover flag can be read or written.
 */
namespace BravoNor.Game
{
    public interface TargetIconView : ViewObject
    {
        void SetState(TargetState state);
        bool IsHoveredOver { get; set; }

    }
}
