using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Answers a choose-target phase with targets the effect may take.
    /// </summary>
    public class LocalSelectTargetService : LocalService, SelectTargetService
    {
        [Inject]
        public TargetEntityFinder TargetFinder { private get; set; }

        protected override ServiceFailure Apply(Play play)
        {
            ServiceFailure failure;
            // Any failure from the lookup, including a missing choose-target phase, is returned as
            // it is.
            ChooseTargetBlockingEffect choice = GetBlockingEffectFor<ChooseTargetBlockingEffect>(play.PlayerId, out failure);
            if (choice == null)
            {
                return failure;
            }
            if (!play.HasTargets())
            {
                return ServiceFailure.HasNoTarget;
            }
            PoolableList<int> valid = TargetFinder.FindValidTargetsFromEffect(choice);
            // Every chosen target must be in the valid list; if nothing is valid, any selection
            // fails.
            bool allValid = valid.Count > 0 && play.Targets.TrueForAll(valid.Contains);
            // The pooled list is returned here, before the result is used, so only the bool
            // outlives it.
            Instances.Return(valid);
            if (!allValid)
            {
                return ServiceFailure.InvalidTarget;
            }

            SelectTargetEffect selection = Instances.Acquire<SelectTargetEffect>();
            selection.Phase = choice.Phase;
            // The lane order comes from the play, not from the phase.
            selection.OrderInLane = play.OrderInTargetLocation;
            foreach (int targetId in play.Targets)
            {
                selection.AddTarget(targetId);
            }
            Effects.InterruptQueue(selection);
            return ServiceFailure.DidNotFail;
        }
    }
}
