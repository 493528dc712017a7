/*
 * Holds two static helpers that callers apply to their own binders. One pairs shared UI,
 * inspection, message-box and PvP views with their mediators; the other binds two view factories.
 * Nothing here runs on its own, so a context that calls these helpers gets the bindings in
 * addition to its own.
 */
using strange.extensions.injector.api;
using BravoNor.Utilities;
using BravoNor.UI;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.VersusScreen;
using BravoNor.HeroSelect;
using BravoNor.LandingScreen;
using BravoNor.PVP;
using BravoNor.Game;

namespace BravoNor.Application {
    public class CommonMediationBindings {
        /// <summary>
        /// Each view type gets one mediator type, which the mediation binder attaches when an
        /// instance of that view registers.
        /// </summary>
        public static void AddCommonBindings(strange.extensions.mediation.api.IMediationBinder binder) {
            binder.Bind<LocalizedTextSetter>().To<LocalizedTextSetterMediator>();
            binder.Bind<CardColorDescriptionScreenView>().To<CardColorDescriptionScreenViewMediator>();
            binder.Bind<HeroDescriptionScreenView>().To<HeroDescriptionScreenViewMediator>();
            binder.Bind<VersusScreenView>().To<VersusScreenViewMediator>();
            binder.Bind<DismissableTextBubbleView>().To<DismissableTextBubbleViewMediator>();

            binder.Bind<GenericMessageBoxView>().To<GenericMessageBoxViewMediator>();
            binder.Bind<GenericYesNoMessageBoxView>().To<GenericYesNoMessageBoxViewMediator>();

            binder.Bind<CardInspectionPanelView>().To<CardInspectionPanelViewMediator>();
            binder.Bind<CardInspectionOverlayView>().To<CardInspectionOverlayViewMediator>();
            binder.Bind<HeroInspectionPanelView>().To<HeroInspectionPanelViewMediator>();

            binder.Bind<GenericErrorMessageBoxView>().To<GenericErrorMessageBoxViewMediator>();

            binder.Bind<ScreenInputBlockerView>().To<ScreenInputBlockerViewMediator>();

            binder.Bind<SnapScrollerView>().To<SnapScrollerViewMediator>();
            binder.Bind<FaderView>().To<FaderViewMediator>();

            binder.Bind<TaggedTextView>().To<TaggedTextViewMediator>();

            binder.Bind<ShakeScreenNotifier>().To<ShakeScreenNotifierMediator>();
            binder.Bind<PvpProfileInstantiatingView>().To<PvpProfileInstantiatingMediator>();
        }
    }

    public class CommonContextViewInjectableBindings {
        /// <summary>
        /// ToSingleton without CrossContext, so every injection binder passed here holds its own
        /// CardViewFactory and HeroViewFromGuidFactory instances.
        /// </summary>
        public static void AddBindings(IInjectionBinder injectionBinder) {
            injectionBinder.Bind<CardViewFactory>().ToSingleton();
            injectionBinder.Bind<HeroViewFromGuidFactory>().ToSingleton();
        }
    }
}
