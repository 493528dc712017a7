/*
 * Raises the hero avatar's armor and completes at once, signalling completion in the same call.
 */
using BravoNor.Common;

namespace BravoNor.Game
{
  public class PlayerDamageImmunityGrantedAnimation : EffectAnimation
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
      Hero.GetAvatar().ArmorUp();
      IsComplete = true;
      CompleteSignal.Dispatch(this);
    }
  }
}
