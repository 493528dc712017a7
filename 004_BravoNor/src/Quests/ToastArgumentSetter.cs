
/*
 * Sets toast arguments, and names two toast origins: feature unlock and an invalid deck widget.
 */
namespace BravoNor.Quests
{
    public enum ToastIdSource
    {
        FeatureUnlock,
        DeckWidgetInvalid
    }

    public interface ToastArgumentSetter
    {
        void Set(ToastArguments args);
    }
}
