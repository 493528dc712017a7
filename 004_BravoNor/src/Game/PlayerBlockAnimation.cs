/*
 * Shows a player blocking: it starts the block meter animation, lets the hero view react, updates
 * the life display with the remaining blocks and plays a block animation on the hero's block
 * object. Completion waits until that object's animator enters either BlockIdleUp or
 * BlockIdleDown, and both registrations are removed on the first entry. If the block object or its
 * HeroBlockAnimator is missing, an error is logged and the animation completes at once instead of
 * waiting on a state that never comes.
 */
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
  public class PlayerBlockAnimation : EffectAnimation
  {
    [Inject] public ChannelLogger Logger { private get; set; }
    [Inject] public GameModel GameModel { private get; set; }

    public HeroView Hero;
    public LifeViewComponent Life;
    public int PlayerId;
    public int BlocksRemaining;
    public EffectAnimation BlockMeterAnimation;

    private GameObject Prefab;
    private HeroBlockAnimator HeroBlockAnimator;

    private bool IsComplete = false;

    public override bool IsCompleted()
    {
      return IsComplete;
    }

    public override bool CanYield()
    {
      return IsComplete;
    }

    protected override void OnStarted()
    {
      BlockMeterAnimation.Start();

      Hero.HandleBlock();

      CreateBlockAnimation();
    }

    private void CreateBlockAnimation()
    {
      Life.BlockDamage(BlocksRemaining);

      string blockPrefabPath = Hero.GetBlockPrefabPath();
      Prefab = Hero.GetBlockObject();

      if (null == Prefab)
      {
        CompleteWithError("No prefab found at " + blockPrefabPath);
        return;
      }

      HeroBlockAnimator = Prefab.GetComponent<HeroBlockAnimator>();

      if (null == HeroBlockAnimator)
      {
        CompleteWithError("No HeroBlockAnimator component on " + blockPrefabPath);
        return;
      }

      // BlockDown is set true for any player other than the local one.
      bool isOpponent = !GameModel.IsLocalPlayer(PlayerId);

      // Both idle states are registered before the trigger is set, so the end of the block is
      // caught whichever direction plays.
      HeroBlockAnimator.GetStateChangeListener().RegisterEnterAction(AnimatorStates.BlockIdleUp.Id, HandleStateThatWasSupposedToDrawCardComplete);
      HeroBlockAnimator.GetStateChangeListener().RegisterEnterAction(AnimatorStates.BlockIdleDown.Id, HandleStateThatWasSupposedToDrawCardComplete);

      HeroBlockAnimator.GetAnimator().SetBool(AnimatorParameters.BlockDown.Id, isOpponent);
      HeroBlockAnimator.SetTrigger(AnimatorParameters.BlockTrigger);
    }

    private void CompleteWithError(string message)
    {
      Logger.LogError("GAME", message);
      Complete();
    }

    private void HandleStateThatWasSupposedToDrawCardComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
    {
      HeroBlockAnimator.GetStateChangeListener().UnRegisterEnterAction(AnimatorStates.BlockIdleUp.Id, HandleStateThatWasSupposedToDrawCardComplete);
      HeroBlockAnimator.GetStateChangeListener().UnRegisterEnterAction(AnimatorStates.BlockIdleDown.Id, HandleStateThatWasSupposedToDrawCardComplete);

      Complete();
    }

    private void Complete()
    {
      IsComplete = true;
      CompleteSignal.Dispatch(this);
    }
  }
}
