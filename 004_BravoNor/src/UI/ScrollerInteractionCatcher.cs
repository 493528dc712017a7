/*
 * Relays Unity EventSystem drag and pointer callbacks on its GameObject into five public signals,
 * one per callback. The event data is passed through unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
	/// <summary>
	/// Catches drag events for scroller.
	/// </summary>
	public class ScrollerInteractionCatcher : MonoBehaviour, IBeginDragHandler, IEndDragHandler, 
            IPointerDownHandler, IPointerUpHandler, IPointerClickHandler 
	{
		/// <summary>
		/// Drag begin and end feed the scroll signals, and pointer down and up feed the touch
		/// signals. Subscribers add listeners directly to these public fields.
		/// </summary>
		public Signal<PointerEventData> OnScrollBegin = new Signal<PointerEventData>();
		public Signal<PointerEventData> OnScrollEnd = new Signal<PointerEventData>();	
		public Signal<PointerEventData> OnTouchBegin = new Signal<PointerEventData>();
		public Signal<PointerEventData> OnTouchEnd = new Signal<PointerEventData>();
		public Signal<PointerEventData> OnTapped = new Signal<PointerEventData>();

		public ScrollerInteractionCatcher()
		{
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			OnScrollBegin.Dispatch(eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			OnScrollEnd.Dispatch(eventData);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			OnTouchBegin.Dispatch(eventData);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			OnTouchEnd.Dispatch(eventData);
		}

		/// <summary>
		/// Unity sends a click only when the pointer is released on the object it was pressed on.
		/// The click comes after pointer up, so OnTapped dispatches after OnTouchEnd.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			OnTapped.Dispatch(eventData);
		}

	}
}
