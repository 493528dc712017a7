// Stand-in for UnityEngine.Transform and UnityEngine.RectTransform: the parent/child tree of GameObjects with
// plain local position, rotation and scale; world values are worked out through the parents. A RectTransform's local
// position is laid out from its anchors, pivot and anchored position in its parent's rectangle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPositionValue = Vector3.zero;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;

        internal Transform()
        {
        }

        internal virtual void CopyFrom(Transform other)
        {
            parentTransform = other.parentTransform;
            children.Clear();
            children.AddRange(other.children);
            localPositionValue = other.localPositionValue;
            localRotationValue = other.localRotationValue;
            localScaleValue = other.localScaleValue;
        }

        internal virtual void CopyValuesFrom(Transform other)
        {
            localPositionValue = other.localPositionValue;
            localRotationValue = other.localRotationValue;
            localScaleValue = other.localScaleValue;
        }

        public virtual Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotationValue.eulerAngles; }
            set { localRotationValue = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 parentScale = ReferenceEquals(parentTransform, null) ? Vector3.one : parentTransform.lossyScale;
                return Vector3.Scale(parentScale, localScaleValue);
            }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(parentTransform, null) ? localRotationValue : parentTransform.rotation * localRotationValue; }
            set { localRotationValue = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 position
        {
            get { return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = ReferenceEquals(parentTransform, null) ? value : parentTransform.InverseTransformPoint(value); }
        }

        /// <summary>
        /// Scales the point by lossyScale, then applies the world rotation. Unity applies the full
        /// matrix of the parent chain, so results differ when a rotated child sits under a
        /// non-uniformly scaled parent.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(scale.x == 0f ? 0f : local.x / scale.x, scale.y == 0f ? 0f : local.y / scale.y, scale.z == 0f ? 0f : local.z / scale.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotationValue = localRotationValue * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        // ---- hierarchy ----

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (!ReferenceEquals(t.parentTransform, null))
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentTransform))
            {
                return;
            }
            for (Transform t = parent; !ReferenceEquals(t, null); t = t.parentTransform)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("SetParent: a transform cannot become a child of itself or of its children.");
                    return;
                }
            }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            if (!ReferenceEquals(parentTransform, null))
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (!ReferenceEquals(parent, null))
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = ReferenceEquals(parent, null) ? Vector3.one : parent.lossyScale;
                localScaleValue = new Vector3(parentScale.x == 0f ? 0f : worldScale.x / parentScale.x,
                    parentScale.y == 0f ? 0f : worldScale.y / parentScale.y, parentScale.z == 0f ? 0f : worldScale.z / parentScale.z);
            }
            bool isActive = gameObject.activeInHierarchy;
            if (wasActive != isActive)
            {
                Lifecycle.HierarchyActiveChanged(gameObject, isActive);
            }
        }

        internal void DetachFromParent()
        {
            if (!ReferenceEquals(parentTransform, null))
            {
                parentTransform.children.Remove(this);
                parentTransform = null;
            }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return ReferenceEquals(parentTransform, null) ? 0 : parentTransform.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (ReferenceEquals(parentTransform, null))
            {
                return;
            }
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; !ReferenceEquals(t, null); t = t.parentTransform)
            {
                if (ReferenceEquals(t, parent))
                {
                    return true;
                }
            }
            return false;
        }

        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (!child.destroyed && child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        /// <summary>
        /// Enumerates a copy taken at this call, so children added, removed or reordered during the
        /// loop are not seen. Unity's enumerator reads the live children by index.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public sealed class RectTransform : Transform
    {
        private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
        private Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
        private Vector2 pivotValue = new Vector2(0.5f, 0.5f);
        private Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            CopyRect(other as RectTransform);
        }

        internal override void CopyValuesFrom(Transform other)
        {
            base.CopyValuesFrom(other);
            CopyRect(other as RectTransform);
        }

        private void CopyRect(RectTransform other)
        {
            if (!ReferenceEquals(other, null))
            {
                anchorMinValue = other.anchorMinValue;
                anchorMaxValue = other.anchorMaxValue;
                pivotValue = other.pivotValue;
                sizeDeltaValue = other.sizeDeltaValue;
            }
        }

        public Vector2 anchorMin
        {
            get { return anchorMinValue; }
            set { anchorMinValue = value; }
        }

        public Vector2 anchorMax
        {
            get { return anchorMaxValue; }
            set { anchorMaxValue = value; }
        }

        public Vector2 pivot
        {
            get { return pivotValue; }
            set { pivotValue = value; }
        }

        public Vector2 sizeDelta
        {
            get { return sizeDeltaValue; }
            set { sizeDeltaValue = value; }
        }

        // The anchored position is kept; the local position is laid out from it as the engine does: the pivot sits at the
        // anchored position from the anchors' reference point in the parent's rectangle (between the anchors, at the
        // pivot's fraction). A root canvas drawn over the screen is laid out by the canvas: it covers the screen.
        public Vector2 anchoredPosition
        {
            get { return base.localPosition; }
            set { base.localPosition = new Vector3(value.x, value.y, base.localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return base.localPosition; }
            set { base.localPosition = value; }
        }

        public override Vector3 localPosition
        {
            get
            {
                if (IsScreenCanvas())
                {
                    Vector3 center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
                    return ReferenceEquals(parent, null) ? center : parent.InverseTransformPoint(center);
                }
                Vector2 reference = AnchorReference();
                Vector3 anchored = base.localPosition;
                return new Vector3(reference.x + anchored.x, reference.y + anchored.y, anchored.z);
            }
            set
            {
                Vector2 reference = AnchorReference();
                base.localPosition = new Vector3(value.x - reference.x, value.y - reference.y, value.z);
            }
        }

        private Vector2 AnchorReference()
        {
            RectTransform parentRect = parent as RectTransform;
            if (ReferenceEquals(parentRect, null))
            {
                return Vector2.zero;
            }
            Rect r = parentRect.rect;
            return new Vector2(r.xMin + r.width * Mathf.Lerp(anchorMinValue.x, anchorMaxValue.x, pivotValue.x),
                r.yMin + r.height * Mathf.Lerp(anchorMinValue.y, anchorMaxValue.y, pivotValue.y));
        }

        // A canvas with no canvas above it that renders over the screen (or for the screen with no camera).
        private bool IsScreenCanvas()
        {
            Canvas canvas = gameObject.GetComponent<Canvas>();
            if (canvas == null || (canvas.renderMode != RenderMode.ScreenSpaceOverlay && !(canvas.renderMode == RenderMode.ScreenSpaceCamera && canvas.worldCamera == null)))
            {
                return false;
            }
            for (Transform t = parent; !ReferenceEquals(t, null); t = t.parent)
            {
                if (t.gameObject.GetComponent<Canvas>() != null)
                {
                    return false;
                }
            }
            return true;
        }

        public Rect rect
        {
            get
            {
                if (IsScreenCanvas())
                {
                    return new Rect(-pivotValue.x * Screen.width, -pivotValue.y * Screen.height, Screen.width, Screen.height);
                }
                Vector2 parentSize = Vector2.zero;
                RectTransform parentRect = parent as RectTransform;
                if (!ReferenceEquals(parentRect, null))
                {
                    parentSize = parentRect.rect.size;
                }
                else if (!ReferenceEquals(parent, null) || anchorMinValue != anchorMaxValue)
                {
                    parentSize = new Vector2(Screen.width, Screen.height);
                }
                float width = parentSize.x * (anchorMaxValue.x - anchorMinValue.x) + sizeDeltaValue.x;
                float height = parentSize.y * (anchorMaxValue.y - anchorMinValue.y) + sizeDeltaValue.y;
                return new Rect(-pivotValue.x * width, -pivotValue.y * height, width, height);
            }
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements.");
                return;
            }
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
