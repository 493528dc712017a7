/*
 * Lowers the hero avatar's armor and completes at once, signalling completion in the same call.
 */
using BravoNor.Common;

namespace BravoNor.Game
{
  public class PlayerDamageImmunityRemovedAnimation : EffectAnimation
  {
    public HeroView Hero;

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
      Hero.GetAvatar().ArmorDown();
      IsComplete = true;
      CompleteSignal.Dispatch(this);
    }
  }
}
