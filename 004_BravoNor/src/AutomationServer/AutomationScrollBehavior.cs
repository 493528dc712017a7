/*
 * Plays a scroll gesture over about one second as a coroutine. It sends begin-drag with the start
 * event. After 0.5 s it sends a drag, and after another 0.5 s an end-drag, both with the end event
 * carrying the delta. It then sends the Pass reply through the controller and removes only this
 * component from its game object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.AutomationServer
{
	public class AutomationScrollBehavior : MonoBehaviour
	{
		public AutomationScrollBehavior()
		{
		}

		public void Scroll(AutomationScrollRequest request, AutomationServerController controller, GameObject parentScrollRect, PointerEventData pointerEventStartDrag, PointerEventData pointerEventEndDrag)
		{
			StartCoroutine(ScrollCoroutine(request, controller, parentScrollRect, pointerEventStartDrag, pointerEventEndDrag));
		}

		private IEnumerator ScrollCoroutine(AutomationScrollRequest request, AutomationServerController controller, GameObject parentScrollRect, PointerEventData pointerEventStartDrag, PointerEventData pointerEventEndDrag)
		{
			ExecuteEvents.Execute(parentScrollRect, pointerEventStartDrag, ExecuteEvents.beginDragHandler);

			yield return new WaitForSeconds(0.5f);
			ExecuteEvents.Execute(parentScrollRect, pointerEventEndDrag, ExecuteEvents.dragHandler);

			yield return new WaitForSeconds(0.5f);
			ExecuteEvents.Execute(parentScrollRect, pointerEventEndDrag, ExecuteEvents.endDragHandler);
			controller.HandleRequest(request);

			Destroy(this);
		}

	}
}
