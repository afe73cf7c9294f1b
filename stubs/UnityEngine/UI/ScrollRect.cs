// Stand-in for the engine's ScrollRect: moves its content inside the viewport by scroll, drag or normalized position.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // The normalized position (0..1 per axis) is where the content's hidden part puts the viewport, measured
    // from the content's rect in the viewport's space, as in the engine. Scroll and drag move the content
    // freely (no clamping, elasticity or inertia); velocity is only what is set.
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        RectTransform m_Content;
        [SerializeField]
        bool m_Horizontal = true;
        [SerializeField]
        bool m_Vertical = true;
        [SerializeField]
        float m_ScrollSensitivity = 1f;
        [SerializeField]
        RectTransform m_Viewport;
        [SerializeField]
        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        [NonSerialized]
        Vector2 m_Velocity;
        [NonSerialized]
        Vector2 m_PointerStartLocalCursor;
        [NonSerialized]
        Vector2 m_ContentStartPosition;
        [NonSerialized]
        bool m_Dragging;

        protected ScrollRect()
        {
        }

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        protected RectTransform viewRect
        {
            get { return (object)m_Viewport != null ? m_Viewport : (RectTransform)transform; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(GetNormalizedPosition(0), GetNormalizedPosition(1)); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        float GetNormalizedPosition(int axis)
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (!Bounds(out viewMin, out viewMax, out contentMin, out contentMax))
                return 0f;
            float viewSize = Get(viewMax, axis) - Get(viewMin, axis);
            float contentSize = Get(contentMax, axis) - Get(contentMin, axis);
            if (contentSize <= viewSize)
                return Get(viewMin, axis) > Get(contentMin, axis) ? 1f : 0f;
            return (Get(viewMin, axis) - Get(contentMin, axis)) / (contentSize - viewSize);
        }

        // Moves the content along one axis (0 horizontal, 1 vertical) so its hidden part sits at that fraction.
        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (!Bounds(out viewMin, out viewMax, out contentMin, out contentMax))
                return;
            float hiddenLength = (Get(contentMax, axis) - Get(contentMin, axis)) - (Get(viewMax, axis) - Get(viewMin, axis));
            float contentBoundsMinPosition = Get(viewMin, axis) - value * hiddenLength;
            Vector3 localPosition = m_Content.localPosition;
            float current = axis == 0 ? localPosition.x : localPosition.y;
            float newLocalPosition = current + contentBoundsMinPosition - Get(contentMin, axis);
            if (Mathf.Abs(current - newLocalPosition) <= 0.01f)
                return;
            if (axis == 0)
                localPosition.x = newLocalPosition;
            else
                localPosition.y = newLocalPosition;
            m_Content.localPosition = localPosition;
            if (axis == 0)
                m_Velocity.x = 0f;
            else
                m_Velocity.y = 0f;
            // onValueChanged fires at once whenever the content moves. Unity's ScrollRect raises
            // it from LateUpdate instead, at most once per frame in which the position changed.
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        static float Get(Vector2 v, int axis)
        {
            return axis == 0 ? v.x : v.y;
        }

        // The viewport's rect and the content's rect, both in the viewport's local space.
        bool Bounds(out Vector2 viewMin, out Vector2 viewMax, out Vector2 contentMin, out Vector2 contentMax)
        {
            RectTransform view = viewRect;
            Rect vr = view.rect;
            viewMin = new Vector2(vr.xMin, vr.yMin);
            viewMax = new Vector2(vr.xMax, vr.yMax);
            contentMin = viewMin;
            contentMax = viewMax;
            if ((object)m_Content == null)
                return false;
            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            contentMin = new Vector2(float.PositiveInfinity, float.PositiveInfinity);
            contentMax = new Vector2(float.NegativeInfinity, float.NegativeInfinity);
            foreach (Vector3 corner in corners)
            {
                Vector3 p = view.InverseTransformPoint(corner);
                contentMin = new Vector2(Mathf.Min(contentMin.x, p.x), Mathf.Min(contentMin.y, p.y));
                contentMax = new Vector2(Mathf.Max(contentMax.x, p.x), Mathf.Max(contentMax.y, p.y));
            }
            return true;
        }

        // Wheel up scrolls the content down; with only one axis enabled the larger wheel axis drives it.
        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || (object)m_Content == null)
                return;
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            if (m_Vertical && !m_Horizontal)
            {
                if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
                    delta.y = delta.x;
                delta.x = 0;
            }
            if (m_Horizontal && !m_Vertical)
            {
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
                    delta.x = delta.y;
                delta.y = 0;
            }
            SetContentAnchoredPosition(m_Content.anchoredPosition + delta * m_ScrollSensitivity);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || (object)m_Content == null)
                return;
            // The screen position is passed straight to InverseTransformPoint as if it were a
            // world point. Unity's ScrollRect converts it with
            // RectTransformUtility.ScreenPointToLocalPointInRectangle through the press camera,
            // and does the same in OnDrag.
            m_PointerStartLocalCursor = viewRect.InverseTransformPoint(eventData.position);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            m_Dragging = false;
        }

        // The content follows the pointer from where the drag began.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || (object)m_Content == null)
                return;
            Vector2 localCursor = viewRect.InverseTransformPoint(eventData.position);
            SetContentAnchoredPosition(m_ContentStartPosition + (localCursor - m_PointerStartLocalCursor));
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            Vector2 current = m_Content.anchoredPosition;
            if (!m_Horizontal)
                position.x = current.x;
            if (!m_Vertical)
                position.y = current.y;
            if (position == current)
                return;
            m_Content.anchoredPosition = position;
            // Raised immediately here, as in SetNormalizedPosition. Unity only updates its bounds
            // at this point and leaves the event to LateUpdate.
            m_OnValueChanged.Invoke(normalizedPosition);
        }
    }
}
