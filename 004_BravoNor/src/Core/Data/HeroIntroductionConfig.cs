namespace BravoNor.Core.Data
{
    /// <summary>
    /// Introduces the heroes when its trigger fires; the trigger is all it carries.
    /// </summary>
    public class HeroIntroductionConfig : GameEventConfig
    {
    }
}
