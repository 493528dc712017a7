/*
 * Shared animator parameters built from strings; the end-turn button view passes their Id to
 * Animator.SetBool.
 */
namespace BravoNor.Game
{
    public static class EndTurnAnimatorParameters
    {
        public static AnimationParameter InputActiveBool = "InputActive";
        public static AnimationParameter CardsPlayableBool = "CardsPlayable";
    }
}
