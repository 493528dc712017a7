namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Tries one play on a copy of the game, scores the state it leads to and offers it to the
    /// AI context; one step.
    /// </summary>
    public class AiSimulateAndScoreActionExecutor : AiActionExecutor
    {
        [Inject]
        public AiContext Context { private get; set; }

        [Inject]
        public AiGameSimulator Simulator { private get; set; }

        private AiSimulateAndScoreActionDescriptor Descriptor;
        private bool Done;

        public override void Initialize(AiActionDescriptor descriptor)
        {
            Descriptor = (AiSimulateAndScoreActionDescriptor)descriptor;
            Done = false;
        }

        public override bool IsDone()
        {
            return Done;
        }

        public override void UpdateAction()
        {
            float? score = Simulator.SimulateAndScore(Descriptor.Play, Descriptor.PlayerId);
            if (score.HasValue)
            {
                Context.Offer(Descriptor.Play, score.Value);
            }
            Done = true;
        }

        public override float GetProgress()
        {
            return Done ? 1f : 0f;
        }

        public override void HandleReturnToPool(BravoNor.Engine.InstanceManager instanceManager)
        {
            Descriptor = null;
            Done = false;
        }
    }
}
