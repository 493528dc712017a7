/*
 * A single parameterless intro call, extended by LifeView.
 */
namespace BravoNor.Game
{
    public interface IntroAble
    {
        void DoIntro();
    }
}
