using BravoNor.UI;

namespace BravoNor.Social
{
    /// <summary>
    /// The deck widget factory the challenge menu (shown through IxlaRia's screen loader) injects:
    /// widgets from the same prefab and config, made without adding them to a context.
    /// </summary>
    public class HeroesIxlaRiaDeckWidgetFactory : DeckWidgetFactory
    {
    }
}
