/*
 * Dismisses on EndTurnSignal by adding DismissSignal.Dispatch directly as a listener. Removal
 * passes the same method group, so it matches the added listener.
 */
namespace BravoNor.Game
{
    public class TapFightButtonDismisser : GameEventDismisser
    {
        public TapFightButtonDismisser() {}

        [Inject]
        public EndTurnSignal EndTurnSignal { private get; set; }

        public override void StartWaitingForDismissal() {
            EndTurnSignal.AddListener(DismissSignal.Dispatch);
        }

        public override void StopWaitingForDismissal() {
            EndTurnSignal.RemoveListener(DismissSignal.Dispatch);
        }
    }
}
