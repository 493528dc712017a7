/*
 * Gives cancellation handles for resource loads. One kind only records a cancelled flag. The
 * composite kind records its own flag and cancels each child added so far; a child added after
 * Cancel is not cancelled by it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor
{
    public class UnityResourceLoadRequest : ResourceLoadRequest
    {
        private bool Canceled;

        public void Cancel()
        {
            Canceled = true;
        }

        public bool IsCanceled()
        {
            return Canceled;
        }
    }

    public class MultipleUnityResourceLoadRequest : ResourceLoadRequest
    {
        private readonly List<ResourceLoadRequest> ChildRequests = new List<ResourceLoadRequest>();
        private bool Canceled;

        public void AddRequest(ResourceLoadRequest request)
        {
            ChildRequests.Add(request);
        }

        public void Cancel()
        {
            Canceled = true;
            // Cancellation goes only one level down here; each child handles its own cancel.
            foreach (ResourceLoadRequest request in ChildRequests)
            {
                request.Cancel();
            }
        }
        
        public bool IsCanceled()
        {
            return Canceled;
        }
    }
}
