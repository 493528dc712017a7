/*
 * An abstract service whose subclasses implement Process(Play) and report the outcome through
 * optional success and failure callbacks. The dispatch helpers do nothing when no callback is
 * assigned.
 */
using System;
using BravoNor.Engine.Dtos;

namespace BravoNor.Engine {
  public abstract class BaseService : Service {
     public Action OnSuccess { get; set; }
    public Action<ServiceFailure> OnFailure { get; set; }

    public abstract void Process(Play play);

    protected void DispatchSuccessDelegate() {
      if (OnSuccess != null) {
        OnSuccess.Invoke();
      }
    }

    protected void DispatchFailureDelegate(ServiceFailure reason) {
      if (OnFailure != null) {
        OnFailure.Invoke(reason);
      }
    }
  }
}
