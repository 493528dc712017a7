/*
 * Moves a RectTransform's horizontal anchors against neighbouring rects during Unity's layout
 * pass. Left sets only the left anchor, from the right edge of LeftObjectRectTransform. Right sets
 * only the right anchor, and Middle sets both so the rect spans the gap. A rebuild is requested on
 * enable and on every size change, and the work runs in SetLayoutHorizontal. When an
 * AspectRatioFitter is present, both anchors collapse to the same x.
 */
using System;
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.UI
{
    /// <summary>
    /// https://docs.unity3d.com/ScriptReference/UI.ILayoutSelfController.html
    /// ILayoutSelfController is a little odd.  Your SetLayoutHorizontal function will not get called if
    /// the component is disabled for any reason.  Be conscious of that.  Also, ILayoutSelfController will
    /// be called before the ILayoutGroup that this gameobject is attached to!
    /// </summary>
    [ExecuteInEditMode, RequireComponent(typeof(RectTransform))]
    public class AnchorToBehaviour : UIBehaviour, ILayoutSelfController
    {
        public enum PositionTarget
        {
            Left,
            Middle,
            Right
        }

        public PositionTarget Position;

        private RectTransform RectTransform;
        public RectTransform LeftObjectRectTransform;
        public RectTransform RightObjectRectTransform;
        public RectTransform ParentRectTransform;

        /// <summary>
        /// Captured only in OnEnable, so a fitter added while the component is enabled goes
        /// unnoticed until it is re-enabled.
        /// </summary>
        private bool ContainsAspectRatioFilter;

        protected override void Awake()
        {
            base.Awake();
            RectTransform = GetComponent<RectTransform>();

        }

        protected override void OnEnable()
        {
            SetDirty();
            ContainsAspectRatioFilter = GetComponent<AspectRatioFitter>() != null;
        }

        protected override void OnRectTransformDimensionsChange()
        {
            SetDirty();
        }

        private void SetDirty()
        {
            // An inactive component skips the request, since its layout callbacks would not run
            // anyway.
            if (!IsActive())
            {
                return;
            }

            // This only marks the rect; the rebuild runs later in the canvas update and calls
            // SetLayoutHorizontal.
            LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
        }

        public void SetLayoutHorizontal()
        {
            UpdateRect();
        }

        public void SetLayoutVertical()
        {

        }

        private void UpdateRect()
        {
            // The parent is cached after the first lookup. With no parent RectTransform there is
            // nothing to measure against, and the anchors stay as they are.
            var parentRectTransform = ParentRectTransform ?? transform.parent as RectTransform;
            ParentRectTransform = parentRectTransform;
            if (parentRectTransform == null)
            {
                return;
            }

            var parentRect = parentRectTransform.rect;

            switch (Position)
            {
                case PositionTarget.Left:
                    MoveToLeft(parentRect, LeftObjectRectTransform);
                    break;
                case PositionTarget.Middle:
                    MoveToLeft(parentRect, LeftObjectRectTransform);
                    MoveToRight(parentRect, RightObjectRectTransform);
                    break;
                case PositionTarget.Right:
                    MoveToRight(parentRect, LeftObjectRectTransform);
                    break;
                default:
                    // Reached only for a value outside the enum, such as an integer cast to
                    // PositionTarget.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void MoveToRight(Rect parentRect, RectTransform objRectTransform)
        {
            Rect objRect = objRectTransform.rect;

            // Converts the object's xMin distance into a fraction of the parent width. For
            // example, a parent width of 1000, an object xMin of −100 and an anchorMin.x of 0.9
            // give |0.1 − 0.9| = 0.8.
            float anchorX = Mathf.Abs(Mathf.Abs(objRect.xMin) / parentRect.width - objRectTransform.anchorMin.x);
            RectTransform.anchorMax = new Vector2(anchorX, RectTransform.anchorMax.y);

            if (ContainsAspectRatioFilter)
            {
                RectTransform.anchorMin = new Vector2(RectTransform.anchorMax.x, RectTransform.anchorMin.y);
            }
        }

        private void MoveToLeft(Rect parentRect, RectTransform objRectTransform)
        {
            Rect objRect = objRectTransform.rect;

            // For example, a parent width of 1000, an object xMax of 100 and an anchorMin.x of 0.1
            // give 0.1 + 0.1 = 0.2.
            float anchorX = Mathf.Abs((Mathf.Abs(objRect.xMax) / parentRect.width)) + objRectTransform.anchorMin.x;
            RectTransform.anchorMin = new Vector2(anchorX, RectTransform.anchorMin.y);

            if (ContainsAspectRatioFilter)
            {
                RectTransform.anchorMax = new Vector2(RectTransform.anchorMin.x, RectTransform.anchorMax.y);
            }
        }
    }
}
