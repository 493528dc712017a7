/*
 * Plays one drag gesture through TouchScript's touch manager. A touch begins at the start point,
 * moves to the end point and then ends, with the manager updated after each step and a half-second
 * wait after each. When the gesture is done, it reports Pass to the controller and removes this
 * component.
 */
using BravoNor.AutomationServer;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.AutomationServer
{    
    public class AutomationDragAndDropBehavior : MonoBehaviour
    {

        public void StartDragAndDrop(AutomationDragAndDropRequest request, AutomationServerController controller, Vector2 startPoint, Vector2 endPoint)
        {
            StartCoroutine(DragAndDropCoroutine(request, controller, startPoint, endPoint));
        }
        
        protected IEnumerator DragAndDropCoroutine(AutomationDragAndDropRequest request, AutomationServerController controller, Vector2 startPoint, Vector2 endPoint)
        {
            var touchManager = TouchScript.TouchManager.Instance as TouchScript.TouchManagerInstance;

            var touch = touchManager.INTERNAL_BeginTouch(startPoint);
            touchManager.Update();

            // WaitForSeconds follows Time.timeScale, so after SpeedUpGame with 2 each pause lasts
            // a quarter second of real time.
            yield return new WaitForSeconds(0.5f);
                       
            touchManager.INTERNAL_MoveTouch(touch.Id, endPoint);
            touchManager.Update();
                         
            yield return new WaitForSeconds(0.5f);

            touchManager.INTERNAL_EndTouch(touch.Id);
            touchManager.Update();

            yield return new WaitForSeconds(0.5f);

            controller.HandleRequest(request, "Pass", string.Empty);
            Destroy(this);
        }

    }
}
