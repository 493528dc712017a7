/*
 * Drives a three-panel snapping scroller. The left and right attach points sit one PanelOffset on
 * either side, and the scroll content moves by a whole PanelOffset per step. Pointer events come
 * from a ScrollerInteractionCatcher added at Awake and are re-dispatched through this view's
 * signals. The mediator decides on swaps and taps and answers through ScrollLeftRequested,
 * ScrollRightRequested and Tapped. UseRectTransforms switches every placement and shift from world
 * positions to anchored UI positions.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
    public class SnapScrollerView : View
    {
        //-----------------------
        public Signal                       ScrollLeftRequested    = new Signal();
        /// <summary>
        /// The mediator dispatches these and ScrollLeftRequested; the four pointer signals below
        /// relay the catcher's events.
        /// </summary>
        public Signal                       ScrollRightRequested   = new Signal();
        public Signal                       Tapped                 = new Signal();
        public Signal<PointerEventData>     OnScrollBegin          = new Signal<PointerEventData>();
        public Signal<PointerEventData>     OnScrollEnd            = new Signal<PointerEventData>();
        public Signal<PointerEventData>     OnTouchBegin           = new Signal<PointerEventData>();
        public Signal<PointerEventData>     OnTouchEnd             = new Signal<PointerEventData>();

        //-----------------------
        public GameObject                   LeftPanelAttachPoint;
        public GameObject                   CenterPanelAttachPoint;
        public GameObject                   RightPanelAttachPoint;
        public ScrollRect                   Scroller;

        //-----------------------
        public float                        PanelOffset;
        /// <summary>
        /// At drag end, the mediator compares the absolute world x of the content against this
        /// value.
        /// </summary>
        public float                        PanelSwapThreshold;
        public float                        MaxTapDetectTimeSeconds;
        /// <summary>
        /// Tap limits: the touch must end in less than this many seconds and move less than this
        /// many inches; both comparisons are strict.
        /// </summary>
        public float                        MaxTapMovementInches;
        public bool                         UseRectTransforms;

        //-----------------------
        protected override void Awake()
        {
            // The catcher is added at runtime to the scroller's GameObject, and its four events
            // are forwarded unchanged.
            ScrollerInteractionCatcher interactionCatcher = Scroller.gameObject.AddComponent<ScrollerInteractionCatcher>();
            interactionCatcher.OnScrollBegin.AddListener( OnScrollBegin.Dispatch );
            interactionCatcher.OnScrollEnd.AddListener( OnScrollEnd.Dispatch );
            interactionCatcher.OnTouchBegin.AddListener( OnTouchBegin.Dispatch );
            interactionCatcher.OnTouchEnd.AddListener( OnTouchEnd.Dispatch );

            // Only x is overwritten, and it is set to an absolute value. With PanelOffset 500, the
            // left point sits at x -500 and the right at 500; the center point stays where it is.
            SetPanelTranslation( LeftPanelAttachPoint, -PanelOffset );
            SetPanelTranslation( RightPanelAttachPoint, PanelOffset );
        }

        //------------------
        private void SetPanelTranslation( GameObject panelAttachPoint, float offset )
        {
            if ( UseRectTransforms )
            {
                RectTransform panelRect = panelAttachPoint.GetComponent<RectTransform>();
                Vector2 anchoredPos = panelRect.anchoredPosition;
                anchoredPos.x = offset;
                panelRect.anchoredPosition = anchoredPos;
            }
            else
            {
                Vector3 pos = panelAttachPoint.transform.position;
                pos.x = offset;
                panelAttachPoint.transform.position = pos;
            }
        }


        //------------------
        public void ScrollLeft()
        {
            // Shifts add to the current x. With PanelOffset 500, one ScrollLeft moves the content
            // from 0 to 500, and a ScrollRight then returns it to 0.
            ShiftContents( PanelOffset );
        }

        //------------------
        public void ScrollRight()
        {
            ShiftContents( -PanelOffset );
        }

        //------------------
        private void ShiftContents( float amount )
        {
            if ( UseRectTransforms )
            {
                // The anchored position is relative to the parent rect's anchors, whereas the else
                // branch moves the world-space position.
                RectTransform contents = Scroller.content.GetComponent<RectTransform>();
                Vector2 pos = contents.anchoredPosition;
                pos.x += amount;
                contents.anchoredPosition = pos;
            }
            else
            {
                Vector3 pos = Scroller.content.transform.position;
                pos.x += amount;
                Scroller.content.transform.position = pos;
            }
        }
    }
}
