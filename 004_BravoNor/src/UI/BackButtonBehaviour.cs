/*
 * Choices for what the back button does, ranging from doing nothing to conceding a game.
 */
namespace BravoNor.UI
{
    public enum BackButtonBehaviour
    {
        DoNothing,
        MinimizeApp,
        GoToPreviousScreen,
        ClosePopUp,
        PromptDeleteDialog,
        PopToScreenName,
        ConcedeGame
    }
}
