// Stand-in for the engine's colliders (Collider, BoxCollider, Collider2D, BoxCollider2D): boxes placed by their transform,
// with point tests against those boxes; there is no physics simulation headless.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public sealed class BoxCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Size = Vector3.one;
        [SerializeField]
        private Vector3 m_Center = Vector3.zero;

        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public override Bounds bounds
        {
            // The transform's rotation is ignored here, unlike Unity, whose bounds enclose the
            // rotated box.
            get { return new Bounds(transform.TransformPoint(m_Center), Vector3.Scale(m_Size, transform.lossyScale)); }
        }
    }

    public class Collider2D : Behaviour
    {
        [SerializeField]
        private Vector2 m_Offset = Vector2.zero;

        public Vector2 offset { get { return m_Offset; } set { m_Offset = value; } }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(m_Offset), Vector3.zero); }
        }

        public bool OverlapPoint(Vector2 point)
        {
            if (!isActiveAndEnabled)
            {
                return false;
            }
            Bounds b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField]
        private Vector2 m_Size = Vector2.one;

        public Vector2 size { get { return m_Size; } set { m_Size = value; } }

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.TransformPoint(offset), new Vector3(m_Size.x * scale.x, m_Size.y * scale.y, 0f));
            }
        }
    }
}
