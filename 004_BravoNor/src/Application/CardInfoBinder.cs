using strange.extensions.command.api;
using strange.extensions.injector.api;
using BravoNor.CardInspection;
using BravoNor.HeroSelect;

namespace BravoNor.Application
{
    /// <summary>
    /// Binder for the card and hero information screens: the card inspection overlay, the card
    /// color description and the hero description, each shown by its signal.
    /// </summary>
    public class CardInfoBinder : MvcsContextBinder
    {
        public static CardInfoBinder GetInstance()
        {
            return new CardInfoBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<KeywordAbilityInfoProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<BravoNor.Game.DismissCardInspectionSignal>().ToSingleton().CrossContext();

            // No ToSingleton: every showing gets a fresh screen request.
            injectionBinder.Bind<CardInspectionOverlayLoadableScreenRequest>().To<CardInspectionOverlayLoadableScreenRequest>();
            injectionBinder.Bind<CardColorDescriptionLoadableScreen>().To<CardColorDescriptionLoadableScreen>();
            injectionBinder.Bind<HeroDescriptionLoadableScreen>().To<HeroDescriptionLoadableScreen>();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<ShowCardInspectionOverlaySignal>().To<ShowCardInspectionOverlayCommand>();
            commandBinder.Bind<ShowCardColorDescriptionSignal>().To<ShowCardColorDescriptionCommand>();
            commandBinder.Bind<ShowHeroDescriptionSignal>().To<ShowHeroDescriptionCommand>();
        }
    }
}
