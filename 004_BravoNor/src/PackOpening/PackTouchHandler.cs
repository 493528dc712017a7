/*
 * Turns Unity EventSystem pointer and drag callbacks on this GameObject into Strange signals. Each
 * handler forwards the unchanged PointerEventData to its matching signal. Listeners can then
 * subscribe with AddListener instead of implementing the EventSystem interfaces themselves.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.PackOpening
{
    /// <summary>
    /// IDragHandler has to stay implemented even when only begin or end drag is wanted, because
    /// Unity finds the drag target through it. Pointer up and click only arrive on the object that
    /// received the press.
    /// </summary>
    public class PackTouchHandler : MonoBehaviour
            ,IBeginDragHandler,IDragHandler,IEndDragHandler
            , IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        /// <summary>
        /// The signals are created by field initializers, so listeners can attach in Awake or Start
        /// before any event arrives.
        /// </summary>
        public Signal<PointerEventData> PointerDownEvent = new Signal<PointerEventData>();
		public Signal<PointerEventData> PointerUpEvent = new Signal<PointerEventData>();
		public Signal<PointerEventData> PointerClickEvent = new Signal<PointerEventData>();
        public Signal<PointerEventData> BeginDragEvent = new Signal<PointerEventData>();
        public Signal<PointerEventData> EndDragEvent = new Signal<PointerEventData>();
        public Signal<PointerEventData> DragEvent = new Signal<PointerEventData>();

		public void OnPointerDown (PointerEventData eventData)
        {
			PointerDownEvent.Dispatch(eventData);
		}

		public void OnPointerUp (PointerEventData eventData)
        {
			PointerUpEvent.Dispatch(eventData);
		}

		public void OnPointerClick (PointerEventData eventData)
        {
			PointerClickEvent.Dispatch(eventData);
		}

        public void OnBeginDrag (PointerEventData eventData)
        {
            BeginDragEvent.Dispatch(eventData);
        }

        public void OnEndDrag (PointerEventData eventData)
        {
            EndDragEvent.Dispatch(eventData);
        }

        public void OnDrag (PointerEventData eventData)
        {
            DragEvent.Dispatch(eventData);
        }
    }
}
