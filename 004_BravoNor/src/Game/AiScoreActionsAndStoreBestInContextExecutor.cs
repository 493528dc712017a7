using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Scores the player's valid plays one per step and keeps the best in the AI context. In a
    /// play phase each play is tried on a copy of the game and the state it leads to is scored;
    /// in the mulligan the opening hand is kept when it is worth the threshold, else its weakest
    /// card goes back.
    /// </summary>
    public class AiScoreActionsAndStoreBestInContextExecutor : AiActionExecutor
    {
        /// <summary>
        /// Every dependency is injected and only read here; the setters exist for the injector.
        /// </summary>
        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public AiContext Context { private get; set; }

        [Inject]
        public AiGameSimulator Simulator { private get; set; }

        [Inject]
        public AiGameStateScorer Scorer { private get; set; }

        [Inject]
        public AiGameStateScoringValues ScoringValues { private get; set; }

        private PoolableList<Play> Plays;
        private int Next;
        private int PlayerId;

        /// <summary>
        /// Runs once per decision. In the mulligan the choice is offered at once, and no play is
        /// scored step by step.
        /// </summary>
        public override void Initialize(AiActionDescriptor descriptor)
        {
            PlayerId = descriptor.PlayerId;
            Plays = GameStateUtils.GetValidPlays(PlayerId);
            Next = 0;
            if (Effects.Peek() is MulliganPhaseBlockingEffect)
            {
                ChooseMulligan();
                // Setting Next to the end makes IsDone true at once, so UpdateAction never
                // simulates a mulligan play.
                Next = Plays.Count;
            }
        }

        public override bool IsDone()
        {
            return Next >= Plays.Count;
        }

        public override void UpdateAction()
        {
            // One play per call spreads the simulation over steps. A play the simulator cannot
            // score (null) is never offered.
            Play play = Plays[Next++];
            float? score = Simulator.SimulateAndScore(play, PlayerId);
            if (score.HasValue)
            {
                Context.Offer(play, score.Value);
            }
        }

        public override float GetProgress()
        {
            // An empty list counts as finished, which also avoids dividing by zero.
            return Plays.Count == 0 ? 1f : (float)Next / Plays.Count;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Each play and then the list go back to the pool. Plays is set to null so a second
            // call does nothing.
            if (Plays != null)
            {
                foreach (Play play in Plays)
                {
                    Instances.Return(play);
                }
                Plays.Clear();
                Instances.Return(Plays);
                Plays = null;
            }
        }

        private void ChooseMulligan()
        {
            float total = 0f;
            int count = 0;
            Play weakest = null;
            float weakestValue = float.MaxValue;
            Play keep = null;
            foreach (Play play in Plays)
            {
                // The EndMulligan play is the keep choice, not a card, so it takes no part in the
                // average.
                if (play.Type == PlayType.EndMulligan)
                {
                    keep = play;
                    continue;
                }
                float value = Scorer.ScoreCardForMulligan(Model.GetEntityById(play.CardId));
                total += value;
                count++;
                if (value < weakestValue)
                {
                    weakestValue = value;
                    weakest = play;
                }
            }

            // Example: card values 2, 4 and 6 average 4. With a threshold of 5 the value-2 card
            // goes back. A hand with no cards to judge is kept.
            bool keepHand = count == 0 || total / count >= ScoringValues.GetMulliganThresholdForKeepingHand();
            // Without an EndMulligan play, keeping offers nothing.
            Play choice = keepHand || weakest == null ? keep : weakest;
            if (choice != null)
            {
                Context.Offer(choice, 0f);
            }
        }
    }
}
