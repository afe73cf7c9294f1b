// Stand-in for the engine's RectTransform: a Transform with anchors, pivot and size inside its parent's rectangle.
namespace UnityEngine
{
    // The local position stays the stored value (as the Transform keeps it); anchoredPosition is read from and
    // written to it relative to the anchor point in the parent's rect. A parent that is not a RectTransform has
    // an empty rect at its origin. Resizing a parent does not move or resize the children.
    public sealed class RectTransform : Transform
    {
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f);

        RectTransform() : base()
        {
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { m_Pivot = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        // The rectangle in local space: its pivot sits at the local origin.
        public Rect rect
        {
            get
            {
                Vector2 size = Size();
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 a = AnchorPoint();
                Vector3 p = localPosition;
                return new Vector2(p.x - a.x, p.y - a.y);
            }
            set
            {
                Vector2 a = AnchorPoint();
                localPosition = new Vector3(a.x + value.x, a.y + value.y, localPosition.z);
            }
        }

        // The lower-left corner relative to the lower-left anchor.
        public Vector2 offsetMin
        {
            get
            {
                Vector2 ap = anchoredPosition;
                return new Vector2(ap.x - m_SizeDelta.x * m_Pivot.x, ap.y - m_SizeDelta.y * m_Pivot.y);
            }
            set
            {
                Vector2 change = value - offsetMin;
                m_SizeDelta = m_SizeDelta - change;
                Vector2 ap = anchoredPosition;
                anchoredPosition = new Vector2(ap.x + change.x * (1f - m_Pivot.x), ap.y + change.y * (1f - m_Pivot.y));
            }
        }

        // The upper-right corner relative to the upper-right anchor.
        public Vector2 offsetMax
        {
            get
            {
                Vector2 ap = anchoredPosition;
                return new Vector2(ap.x + m_SizeDelta.x * (1f - m_Pivot.x), ap.y + m_SizeDelta.y * (1f - m_Pivot.y));
            }
            set
            {
                Vector2 change = value - offsetMax;
                m_SizeDelta = m_SizeDelta + change;
                Vector2 ap = anchoredPosition;
                anchoredPosition = new Vector2(ap.x + change.x * m_Pivot.x, ap.y + change.y * m_Pivot.y);
            }
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        // Lower-left, upper-left, upper-right, lower-right, in local space.
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements.");
                return;
            }
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = new Vector3(r.x, r.y + r.height, 0f);
            fourCornersArray[2] = new Vector3(r.x + r.width, r.y + r.height, 0f);
            fourCornersArray[3] = new Vector3(r.x + r.width, r.y, 0f);
        }

        // The same corners in world space.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements.");
                return;
            }
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++)
                fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        Vector2 Size()
        {
            Vector2 parentSize = ParentRect().size;
            return new Vector2(parentSize.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x,
                parentSize.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
        }

        Rect ParentRect()
        {
            RectTransform p = parent as RectTransform;
            return (object)p == null ? new Rect(0f, 0f, 0f, 0f) : p.rect;
        }

        // The point in the parent's local space that the anchors give for this pivot.
        Vector2 AnchorPoint()
        {
            Rect pr = ParentRect();
            float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(pr.x + pr.width * ax, pr.y + pr.height * ay);
        }

        // True when the point (in world space) falls inside the rect, seen along the local z axis.
        internal bool ContainsWorldPoint(Vector3 worldPoint)
        {
            Vector3 local = InverseTransformPoint(worldPoint);
            Rect r = rect;
            return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
        }
    }
}
