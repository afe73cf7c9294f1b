// Stand-in for the engine's input modules: turn the mouse, the navigation axes and the submit/cancel buttons into UI events.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        [NonSerialized]
        protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();
        [NonSerialized]
        AxisEventData m_AxisEventData;
        [NonSerialized]
        BaseEventData m_BaseEventData;

        protected EventSystem eventSystem
        {
            get { return GetComponent<EventSystem>(); }
        }

        public abstract void Process();

        public virtual bool IsModuleSupported()
        {
            return true;
        }

        public virtual bool ShouldActivateModule()
        {
            return enabled && gameObject.activeInHierarchy;
        }

        public virtual void ActivateModule()
        {
        }

        public virtual void DeactivateModule()
        {
        }

        public virtual void UpdateModule()
        {
        }

        public virtual bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }

        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            foreach (RaycastResult r in candidates)
            {
                if (r.gameObject != null)
                    return r;
            }
            return new RaycastResult();
        }

        protected static MoveDirection DetermineMoveDirection(float x, float y)
        {
            return DetermineMoveDirection(x, y, 0.6f);
        }

        // The larger axis wins; below the dead zone on both there is no move.
        protected static MoveDirection DetermineMoveDirection(float x, float y, float deadZone)
        {
            if (x * x + y * y < deadZone * deadZone)
                return MoveDirection.None;
            if (Mathf.Abs(x) > Mathf.Abs(y))
                return x > 0 ? MoveDirection.Right : MoveDirection.Left;
            return y > 0 ? MoveDirection.Up : MoveDirection.Down;
        }

        protected static GameObject FindCommonRoot(GameObject g1, GameObject g2)
        {
            return PointerEvents.FindCommonRoot(g1, g2);
        }

        protected virtual AxisEventData GetAxisEventData(float x, float y, float moveDeadZone)
        {
            if (m_AxisEventData == null)
                m_AxisEventData = new AxisEventData(eventSystem);
            m_AxisEventData.Reset();
            m_AxisEventData.moveVector = new Vector2(x, y);
            m_AxisEventData.moveDir = DetermineMoveDirection(x, y, moveDeadZone);
            return m_AxisEventData;
        }

        protected virtual BaseEventData GetBaseEventData()
        {
            if (m_BaseEventData == null)
                m_BaseEventData = new BaseEventData(eventSystem);
            m_BaseEventData.Reset();
            return m_BaseEventData;
        }

        // Exit to the objects the pointer left and enter to the ones it reached, below their common root.
        protected void HandlePointerExitAndEnter(PointerEventData currentPointerData, GameObject newEnterTarget)
        {
            PointerEvents.ExitAndEnter(currentPointerData, newEnterTarget);
        }
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;

        /// <summary>
        /// The pointerId is ignored, and the answer comes only from the current mouse position.
        /// Unity's PointerInputModule instead looks up the stored pointer data for that id and
        /// checks whether it has an entered object.
        /// </summary>
        public override bool IsPointerOverGameObject(int pointerId)
        {
            EventSystem es = eventSystem;
            return es != null && es.IsUIUnder(Input.mousePosition);
        }
    }

    // Mouse buttons 0-2 press, release and click what they are over; the navigation axes move the selection
    // (with repeat delay and rate); the submit and cancel buttons go to the selected object.
    public class StandaloneInputModule : PointerInputModule
    {
        [SerializeField]
        string m_HorizontalAxis = "Horizontal";
        [SerializeField]
        string m_VerticalAxis = "Vertical";
        [SerializeField]
        string m_SubmitButton = "Submit";
        [SerializeField]
        string m_CancelButton = "Cancel";
        [SerializeField]
        float m_InputActionsPerSecond = 10f;
        [SerializeField]
        float m_RepeatDelay = 0.5f;

        [NonSerialized]
        float m_PrevActionTime;
        [NonSerialized]
        Vector2 m_LastMoveVector;
        [NonSerialized]
        int m_ConsecutiveMoveCount;
        [NonSerialized]
        Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();

        protected StandaloneInputModule()
        {
        }

        // Selects the current selection again, or the first-selected object when there is none.
        public override void ActivateModule()
        {
            base.ActivateModule();
            EventSystem es = eventSystem;
            GameObject toSelect = es.currentSelectedGameObject;
            if (toSelect == null)
                toSelect = es.firstSelectedGameObject;
            es.SetSelectedGameObject(toSelect, GetBaseEventData());
        }

        public override void DeactivateModule()
        {
            base.DeactivateModule();
            foreach (PointerEventData data in m_PointerData.Values)
                HandlePointerExitAndEnter(data, null);
            m_PointerData.Clear();
            eventSystem.SetSelectedGameObject(null, GetBaseEventData());
        }

        /// <summary>
        /// There is no update-selected event, no touch input and no focus check here. Unity's
        /// StandaloneInputModule sends OnUpdateSelected to the selection first, handles touches
        /// before the mouse, and can skip processing while the application is unfocused.
        /// ShouldActivateModule is also not overridden, so this module counts as ready whenever it
        /// is enabled and active. Unity's version only asks to activate on navigation, submit,
        /// cancel or mouse input.
        /// </summary>
        public override void Process()
        {
            bool usedEvent = false;
            if (eventSystem.sendNavigationEvents)
            {
                usedEvent = SendMoveEventToSelectedObject();
                if (!usedEvent)
                    SendSubmitEventToSelectedObject();
            }
            ProcessMouseEvent();
        }

        protected bool SendSubmitEventToSelectedObject()
        {
            GameObject selected = eventSystem.currentSelectedGameObject;
            if (selected == null)
                return false;
            BaseEventData data = GetBaseEventData();
            if (Input.GetButtonDown(m_SubmitButton))
                ExecuteEvents.Execute(selected, data, ExecuteEvents.submitHandler);
            if (Input.GetButtonDown(m_CancelButton))
                ExecuteEvents.Execute(selected, data, ExecuteEvents.cancelHandler);
            return data.used;
        }

        // A move goes out when an axis is first pressed, again after the repeat delay, then at the action rate.
        protected bool SendMoveEventToSelectedObject()
        {
            // The repeat timing uses scaled time, so it slows or stops with Time.timeScale.
            // Unity's StandaloneInputModule uses Time.unscaledTime here.
            float time = Time.time;
            Vector2 movement = new Vector2(Input.GetAxisRaw(m_HorizontalAxis), Input.GetAxisRaw(m_VerticalAxis));
            if (Mathf.Approximately(movement.x, 0f) && Mathf.Approximately(movement.y, 0f))
            {
                m_ConsecutiveMoveCount = 0;
                return false;
            }
            bool allow = Input.GetButtonDown(m_HorizontalAxis) || Input.GetButtonDown(m_VerticalAxis);
            bool similarDir = Vector2Dot(movement, m_LastMoveVector) > 0;
            if (!allow)
            {
                if (similarDir && m_ConsecutiveMoveCount == 1)
                    allow = time > m_PrevActionTime + m_RepeatDelay;
                else
                    allow = time > m_PrevActionTime + 1f / m_InputActionsPerSecond;
            }
            if (!allow)
                return false;
            AxisEventData axisEventData = GetAxisEventData(movement.x, movement.y, 0.6f);
            if (axisEventData.moveDir != MoveDirection.None)
            {
                ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, axisEventData, ExecuteEvents.moveHandler);
                if (!similarDir)
                    m_ConsecutiveMoveCount = 0;
                m_ConsecutiveMoveCount++;
                m_PrevActionTime = time;
                m_LastMoveVector = movement;
            }
            else
            {
                m_ConsecutiveMoveCount = 0;
            }
            return axisEventData.used;
        }

        // Hover follows the mouse; each button pressed this frame presses, each released one releases (and clicks).
        protected void ProcessMouseEvent()
        {
            // Only hover, press, release and click are produced. Unity's ProcessMouseEvent also
            // sends scroll events up the hierarchy and handles initialize-potential-drag,
            // begin-drag, drag, drop and end-drag. After a release it also redoes exit and enter
            // when the pointer is over a different object. None of that reaches handlers from this
            // stub, including ScrollRect's.
            EventSystem es = eventSystem;
            Vector2 position = Input.mousePosition;
            PointerEventData probe = new PointerEventData(es);
            probe.position = position;
            es.RaycastAll(probe, m_RaycastResultCache);
            RaycastResult hit = FindFirstRaycast(m_RaycastResultCache);
            m_RaycastResultCache.Clear();

            for (int button = 0; button < 3; button++)
            {
                PointerEventData data = GetMousePointerData(button);
                data.delta = position - data.position;
                data.position = position;
                data.pointerCurrentRaycast = hit;
                if (button == 0)
                    HandlePointerExitAndEnter(data, hit.gameObject);
                if (Input.GetMouseButtonDown(button))
                    PointerEvents.Press(es, data, hit.gameObject);
                if (Input.GetMouseButtonUp(button))
                    PointerEvents.Release(data, hit.gameObject);
            }
        }

        PointerEventData GetMousePointerData(int button)
        {
            PointerEventData data;
            if (!m_PointerData.TryGetValue(button, out data))
            {
                data = new PointerEventData(eventSystem);
                data.pointerId = -1 - button;
                data.button = (PointerEventData.InputButton)button;
                m_PointerData[button] = data;
            }
            data.Reset();
            return data;
        }

        static float Vector2Dot(Vector2 a, Vector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }
    }

    // The press/release/click and hover steps shared by the input module and the stand-in's UIInput.
    internal static class PointerEvents
    {
        const float DoubleClickTime = 0.3f;

        // A press deselects when it lands outside the selection, then goes to the first pointer-down handler
        // upwards (else the first click handler), which becomes the pressed object.
        internal static void Press(EventSystem es, PointerEventData data, GameObject over)
        {
            data.eligibleForClick = true;
            data.delta = Vector2.zero;
            data.dragging = false;
            data.pressPosition = data.position;
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            if (es != null && ExecuteEvents.GetEventHandler<ISelectHandler>(over) != es.currentSelectedGameObject)
                es.SetSelectedGameObject(null, data);
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.pointerDownHandler);
            if (pressed == null)
                pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            // The double-click window is measured in scaled time, unlike Unity, which uses
            // Time.unscaledTime for clickTime.
            float time = Time.time;
            if (pressed != null && pressed == data.lastPress && time - data.clickTime < DoubleClickTime)
                data.clickCount++;
            else
                data.clickCount = 1;
            data.clickTime = time;
            data.pointerPress = pressed;
            data.rawPointerPress = over;
        }

        // Up goes to the pressed object; a click too when the release lands on the same click handler.
        internal static void Release(PointerEventData data, GameObject over)
        {
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
        }

        internal static void ExitAndEnter(PointerEventData data, GameObject newEnterTarget)
        {
            if (newEnterTarget == null || data.pointerEnter == null)
            {
                foreach (GameObject h in data.hovered.ToArray())
                    ExecuteEvents.Execute(h, data, ExecuteEvents.pointerExitHandler);
                data.hovered.Clear();
                if (newEnterTarget == null)
                {
                    data.pointerEnter = null;
                    return;
                }
            }
            if (data.pointerEnter == newEnterTarget)
                return;
            GameObject commonRoot = FindCommonRoot(data.pointerEnter, newEnterTarget);
            if (data.pointerEnter != null)
            {
                for (Transform t = data.pointerEnter.transform; (object)t != null; t = t.parent)
                {
                    if (commonRoot != null && t.gameObject == commonRoot)
                        break;
                    ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
                    data.hovered.Remove(t.gameObject);
                }
            }
            data.pointerEnter = newEnterTarget;
            for (Transform t = newEnterTarget.transform; (object)t != null; t = t.parent)
            {
                if (commonRoot != null && t.gameObject == commonRoot)
                    break;
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
                data.hovered.Add(t.gameObject);
            }
        }

        internal static GameObject FindCommonRoot(GameObject g1, GameObject g2)
        {
            if (g1 == null || g2 == null)
                return null;
            for (Transform t1 = g1.transform; (object)t1 != null; t1 = t1.parent)
            {
                if (g2.transform.IsChildOf(t1))
                    return t1.gameObject;
            }
            return null;
        }
    }
}
