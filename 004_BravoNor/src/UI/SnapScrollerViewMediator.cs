/*
 * Interprets the snap scroller's pointer events. At drag end it requests a panel swap when the
 * content has moved past the threshold. Between touch down and touch up it measures elapsed real
 * time and distance in inches to recognise a tap. HandleTouchBegin stores the start time and
 * position that HandleTouchEnd reads.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.UI
{
    public class SnapScrollerViewMediator : Mediator
    {
        [Inject]
        public SnapScrollerView View { private get; set; }

        private float TapStartTime;
        private Vector2 TapStartPosition;

        //------------------
        public override void OnRegister()
        {
            View.OnScrollBegin.AddListener( HandleScrollStart );
            View.OnScrollEnd.AddListener( HandleScrollEnd );
            View.OnTouchBegin.AddListener( HandleTouchBegin );
            View.OnTouchEnd.AddListener( HandleTouchEnd );
        }

        //------------------
        public override void OnRemove()
        {
            View.OnScrollBegin.RemoveListener( HandleScrollStart );
            View.OnScrollEnd.RemoveListener( HandleScrollEnd );
            View.OnTouchBegin.RemoveListener( HandleTouchBegin );
            View.OnTouchEnd.RemoveListener( HandleTouchEnd );
        }

        //------------------
        private void HandleScrollStart( PointerEventData eventData )
        {
        }

        //------------------
        private void HandleScrollEnd( PointerEventData eventData )
        {
            Vector3 pos = View.Scroller.content.transform.position;
            float xPos = pos.x;

            // With a threshold of 100, x of 150 requests a right scroll, -150 a left scroll, and
            // 50 nothing. A value exactly at the threshold also does nothing.
            if ( Mathf.Abs(xPos) > View.PanelSwapThreshold )
            {
                if (xPos > 0)
                    View.ScrollRightRequested.Dispatch();
                else
                    View.ScrollLeftRequested.Dispatch();
            }
        }

        //------------------
        private void HandleTouchBegin( PointerEventData eventData )
        {
            TapStartTime = Time.realtimeSinceStartup;
            TapStartPosition = eventData.position;
        }

        //------------------
        private void HandleTouchEnd( PointerEventData eventData )
        {
            // Dividing pixels by Screen.dpi gives inches: 80 px at 320 dpi is 0.25 in. A dpi of 0
            // yields infinity or NaN, and either one fails the tap test.
            float distance = ( eventData.position - TapStartPosition ).magnitude / Screen.dpi;
            // Real time since startup is unaffected by Time.timeScale, so taps still register
            // while the game is paused or slowed.
            float time = Time.realtimeSinceStartup - TapStartTime;

            if ( CheckForTap( time, distance ) )
            {
                View.Tapped.Dispatch();
            }
        }

        //------------------
        private bool CheckForTap( float time, float distance )
        {
            return time < View.MaxTapDetectTimeSeconds && distance < View.MaxTapMovementInches;
        }
    }
}
