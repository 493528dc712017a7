using System;
using BravoNor.Engine;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Hears the outcome of the service's next Process call once: whichever of success and
    /// failure comes first removes both handlers, then its callback runs.
    /// </summary>
    public class ServiceSubscription
    {
        Service Subscribed;
        Action OnSuccess;
        Action<ServiceFailure> OnFailure;

        public void Subscribe(Service service, Action onSuccess, Action<ServiceFailure> onFailure)
        {
            Subscribed = service;
            OnSuccess = onSuccess;
            OnFailure = onFailure;
            service.OnSuccess += HandleSuccess;
            service.OnFailure += HandleFailure;
        }

        void Unsubscribe()
        {
            Subscribed.OnSuccess -= HandleSuccess;
            Subscribed.OnFailure -= HandleFailure;
        }

        void HandleSuccess()
        {
            Unsubscribe();
            OnSuccess();
        }

        void HandleFailure(ServiceFailure failure)
        {
            Unsubscribe();
            OnFailure(failure);
        }
    }
}
