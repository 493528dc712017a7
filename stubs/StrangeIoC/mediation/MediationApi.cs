// Stand-in for StrangeIoC: strange.extensions.mediation.api, the view/mediator contracts.
using strange.extensions.context.api;
using strange.framework.api;

namespace strange.extensions.mediation.api
{
	public enum MediationEvent
	{
		/// <summary>The view registered: inject it and make its mediators.</summary>
		AWAKE,
		/// <summary>The view goes: its mediators are removed.</summary>
		DESTROYED
	}

	public interface IView
	{
		bool registeredWithContext { get; set; }
		/// <summary>The context the view registered with.</summary>
		IContext context { get; set; }
	}

	public interface IMediator
	{
		void OnRegister();
		void OnRemove();
	}

	public interface IMediationBinding : IBinding
	{
		new IMediationBinding To<T>();
		new IMediationBinding To(object mediatorType);
	}

	public interface IMediationBinder : IBinder
	{
		new IMediationBinding Bind<T>();
		IMediationBinding BindView<T>();
		void Trigger(MediationEvent evt, IView view);
	}
}
