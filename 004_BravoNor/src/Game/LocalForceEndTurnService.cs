using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Ends whatever the player is asked for when its time is up: a play phase or a superblock
    /// phase resolves, a pending target choice takes the first target it may take.
    /// </summary>
    public class LocalForceEndTurnService : LocalService, ForceEndTurnService
    {
        [Inject]
        public BravoNor.Core.Utilities.TargetEntityFinder TargetFinder { private get; set; }

        protected override ServiceFailure Apply(Play play)
        {
            Effect front = Effects.Peek();
            if (front.TargetId != play.PlayerId)
            {
                return ServiceFailure.WrongPlayer;
            }
            ChooseTargetBlockingEffect choice = front as ChooseTargetBlockingEffect;
            if (choice != null)
            {
                PoolableList<int> targets = TargetFinder.FindValidTargetsFromEffect(choice);
                SelectTargetEffect selection = Instances.Acquire<SelectTargetEffect>();
                selection.Phase = choice.Phase;
                if (targets.Count > 0)
                {
                    selection.AddTarget(targets[0]);
                }
                Instances.Return(targets);
                Effects.InterruptQueue(selection);
                return ServiceFailure.DidNotFail;
            }
            if (!(front is BlockingEffect) || front is MulliganPhaseBlockingEffect)
            {
                return ServiceFailure.CantEndTurn;
            }
            front.Resolve();
            return ServiceFailure.DidNotFail;
        }
    }
}
