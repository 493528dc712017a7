/*
 * Connects a popup's signals to its Continue call. Without TapToContinue the popup moves on as
 * soon as it reaches its waiting state; with it, the popup waits for InputSignal.
 */
namespace BravoNor.Quests
{
    using strange.extensions.mediation.impl;

    public class QuestPopupViewMediator : Mediator
    {
        [Inject] public QuestPopupView View { private get; set; }

        public override void OnRegister()
        {
            View.WaitForInputSignal.AddListener(OnWaitForInput);
            View.InputSignal.AddListener(OnInput);
        }

        public override void OnRemove()
        {
            View.WaitForInputSignal.RemoveListener(OnWaitForInput);
            View.InputSignal.RemoveListener(OnInput);
        }

        private void OnWaitForInput()
        {
            if (View.TapToContinue == false)
            {
                View.Continue();
            }
        }

        /// <summary>
        /// Continues on any input, whether or not TapToContinue is set.
        /// </summary>
        private void OnInput()
        {
            View.Continue();
        }
    }
}
