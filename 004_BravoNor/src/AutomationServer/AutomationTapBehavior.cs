using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// This object is <em>only</em> used to simulate a drag event on a ScrollRect. It destroys itself
    /// shortly after initiating. Do not use this object to simulate any other tap event.
    /// </summary>
    public class AutomationTapBehavior : MonoBehaviour
    {
        public void Tap(GameObject targetObject, PointerEventData pointerEvent)
        {
            // Runs as a coroutine so pointer-up lands on a later frame than pointer-down.
            StartCoroutine(TapCoroutine(targetObject, pointerEvent));
        }

        private IEnumerator TapCoroutine(GameObject targetObject, PointerEventData pointerEvent)
        {
            ExecuteEvents.Execute<IPointerDownHandler>(targetObject, pointerEvent, ExecuteEvents.pointerDownHandler);
            yield return new WaitForSeconds(0.001f);
            ExecuteEvents.Execute<IPointerUpHandler>(targetObject, pointerEvent, ExecuteEvents.pointerUpHandler);
            // Removes only this component, not the GameObject it was added to.
            Destroy(this);
        }
    }
}
