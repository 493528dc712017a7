using BravoNor.Application;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.AgeGate
{
	public class AgeGateBinder : MvcsContextBinder
    {
		public static AgeGateBinder GetInstance()
        {
			return new AgeGateBinder();
		}

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
            // One shared signal instance across contexts, so the slider, text, graphic and button
            // mediators all see the same age changes.
            injectionBinder.Bind<AgeValueChangedSignal> ().ToSingleton().CrossContext();
            // Not a singleton here, so each injection gets its own instance and the cached Age is
            // not shared.
            injectionBinder.Bind<AgeValidationService> ().To<LocalDataAgeValidationService> ();
        }

		public override void BindMediators(IMediationBinder mediationBinder)
		{
            mediationBinder.Bind<AgeTextView>().To<AgeTextViewMediator>();
            mediationBinder.Bind<AgeGraphicView>().To<AgeGraphicViewMediator>();
            mediationBinder.Bind<AgeSliderView>().To<AgeSliderViewMediator>();
            mediationBinder.Bind<AgeAcceptButtonView>().To<AgeAcceptButtonViewMediator>();
            mediationBinder.Bind<AgeGateLegalTextView>().To<AgeGateLegalTextViewMediator>();
        }
	}
}
