/*
 * Lists the kinds of animation event, with implicit values starting at Damage = 0.
 */
namespace BravoNor.Game
{
    public enum AnimationEventType
    {
        Damage,
        Buff,
        MoveCard,
        GainSun,
        Heal,
        CreateCard,
        GrantAbility,
        RemoveAbility,
        Slow,
        ModifySunCost,
        TurnIntoGravestone,
        TransformCard,
        ShuffleGravestone,
        ChargeBlockMeter,
        Destroy,
        DrawCard,
        Bounce,
        /// <summary>
        /// None is last, so its implicit value is 17. The default value, 0, is Damage, so an unset
        /// field does not mean None.
        /// </summary>
        None
    }
}
