/*
 * Applies damage to a player's life display and hero in one step, then completes immediately.
 * Damage of 4 or more plays the massive-damage hero reaction and dispatches MassiveDamageSignal,
 * and the signal goes out even when SkipAvatarAnimation is set. Health of 5 or less, read after
 * TakeDamage, dispatches GameIntensifySignal, so a hit of 3 that leaves 5 health sends only that
 * signal.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game
{
  public class PlayerDamageAnimation : EffectAnimation
  {
    [Inject] public GameIntensifySignal GameIntensifySignal { private get; set; }
    [Inject] public MassiveDamageSignal MassiveDamageSignal { private get; set; }

    public int PlayerId;
    public HeroView Hero;
    public LifeViewComponent Life;
    public int DamageAmount;
    public EffectAnimation BlockMeterAnimation;
    public bool SkipAvatarAnimation;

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
      if (BlockMeterAnimation != null)
      {
        BlockMeterAnimation.Start();
      }

      Life.TakeDamage(DamageAmount);

      if(DamageAmount >= 4)
      {
        if (!SkipAvatarAnimation)
        {
          Hero.TakeMassiveDamage(DamageAmount, Life.Health);
        }

        MassiveDamageSignal.Dispatch(PlayerId);
      }
      else if (!SkipAvatarAnimation)
      {
        Hero.TakeDamage(DamageAmount, Life.Health);
      }

      if (Life.Health <= 5)
      {
        GameIntensifySignal.Dispatch(PlayerId);
      }

      IsComplete = true;
      CompleteSignal.Dispatch(this);
    }
  }
}
