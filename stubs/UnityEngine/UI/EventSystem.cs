// Stand-in for the engine's event system: the selection, the UI raycast and the event data that handlers receive.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    // Base of the UI components: the lifecycle methods are virtual so derived scripts can extend them.
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    // One event system is current (the first enabled); each frame it runs its input module, if it has one.
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();

        [SerializeField]
        GameObject m_FirstSelected;
        [SerializeField]
        bool m_sendNavigationEvents = true;
        [System.NonSerialized]
        GameObject m_CurrentSelected;
        [System.NonSerialized]
        bool m_SelectionGuard;
        [System.NonSerialized]
        BaseInputModule m_CurrentInputModule;

        public static EventSystem current
        {
            get { return systems.Count > 0 ? systems[0] : null; }
            set
            {
                // An event system that is not in the list is ignored here without a word. Unity
                // logs an error when current is set to an unknown event system.
                int i = systems.IndexOf(value);
                if (i >= 0)
                {
                    systems.RemoveAt(i);
                    systems.Insert(0, value);
                }
            }
        }

        public GameObject firstSelectedGameObject
        {
            get { return m_FirstSelected; }
            set { m_FirstSelected = value; }
        }

        public bool sendNavigationEvents
        {
            get { return m_sendNavigationEvents; }
            set { m_sendNavigationEvents = value; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public BaseInputModule currentInputModule
        {
            get { return m_CurrentInputModule; }
        }

        // True while a selection change is being sent; a nested change is refused.
        public bool alreadySelecting
        {
            get { return m_SelectionGuard; }
        }

        // The old selection gets OnDeselect, then the new one OnSelect.
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + "while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            if (selected == m_CurrentSelected)
            {
                m_SelectionGuard = false;
                return;
            }
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        // The UI elements under the pointer's position: each canvas's hits topmost first, canvases in the order
        // their raycasters were enabled.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            // Hits keep the order in which the raycasters append them. Unity sorts all hits from
            // every raycaster together, by camera, sorting layer, sorting order and depth.
            foreach (BaseRaycaster raycaster in BaseRaycaster.all.ToArray())
            {
                if (raycaster != null && raycaster.IsActive())
                    raycaster.Raycast(eventData, raycastResults);
            }
        }

        public bool IsPointerOverGameObject()
        {
            return IsPointerOverGameObject(PointerInputModule.kMouseLeftId);
        }

        // Asks the input module; with none, whether any UI element lies under the mouse.
        public bool IsPointerOverGameObject(int pointerId)
        {
            if (m_CurrentInputModule != null)
                return m_CurrentInputModule.IsPointerOverGameObject(pointerId);
            // With no module, this stub raycasts the UI under the mouse. Unity returns false
            // whenever there is no current input module.
            return IsUIUnder(Input.mousePosition);
        }

        internal bool IsUIUnder(Vector2 screenPosition)
        {
            PointerEventData data = new PointerEventData(this);
            data.position = screenPosition;
            List<RaycastResult> hits = new List<RaycastResult>();
            RaycastAll(data, hits);
            return hits.Count > 0;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            systems.Add(this);
        }

        protected override void OnDisable()
        {
            if (m_CurrentInputModule != null)
            {
                m_CurrentInputModule.DeactivateModule();
                m_CurrentInputModule = null;
            }
            systems.Remove(this);
            base.OnDisable();
        }

        // Picks the first enabled module on this object that wants to run, switching modules as needed, then runs it.
        protected virtual void Update()
        {
            if (current != this)
                return;
            BaseInputModule[] modules = GetComponents<BaseInputModule>();
            foreach (BaseInputModule m in modules)
            {
                if (m.isActiveAndEnabled)
                    m.UpdateModule();
            }
            BaseInputModule chosen = null;
            foreach (BaseInputModule m in modules)
            {
                if (m.isActiveAndEnabled && m.IsModuleSupported() && m.ShouldActivateModule())
                {
                    chosen = m;
                    break;
                }
            }
            // Here the current module is dropped when no module wants to activate. Unity keeps the
            // current module in that case, and with none it falls back to the first supported
            // module.
            if (chosen != m_CurrentInputModule)
            {
                if (m_CurrentInputModule != null)
                    m_CurrentInputModule.DeactivateModule();
                m_CurrentInputModule = chosen;
                if (chosen != null)
                    chosen.ActivateModule();
            }
            // Here the module runs in the same frame it was switched to. Unity skips Process in a
            // frame where the module changed.
            if (m_CurrentInputModule != null)
                m_CurrentInputModule.Process();
        }

        public override string ToString()
        {
            return "Selected: " + m_CurrentSelected;
        }
    }

    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual void Reset()
        {
            m_Used = false;
        }

        public virtual void Use()
        {
            m_Used = true;
        }

        public virtual bool used
        {
            get { return m_Used; }
        }
    }

    public class BaseEventData : AbstractEventData
    {
        readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        public BaseInputModule currentInputModule
        {
            get { return m_EventSystem == null ? null : m_EventSystem.currentInputModule; }
        }

        // Setting it selects that object through the event system.
        public GameObject selectedObject
        {
            get { return m_EventSystem == null ? null : m_EventSystem.currentSelectedGameObject; }
            set
            {
                if (m_EventSystem != null)
                    m_EventSystem.SetSelectedGameObject(value, this);
            }
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            eligibleForClick = false;
            pointerId = -1;
            clickCount = 0;
        }

        public List<GameObject> hovered = new List<GameObject>();

        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        public GameObject rawPointerPress { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public Vector2 scrollDelta { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }

        GameObject m_PointerPress;

        // The object that took the press; the previous one becomes lastPress.
        public GameObject pointerPress
        {
            get { return m_PointerPress; }
            set
            {
                if (m_PointerPress == value)
                    return;
                lastPress = m_PointerPress;
                m_PointerPress = value;
            }
        }
    }

    public enum MoveDirection
    {
        Left = 0,
        Up = 1,
        Right = 2,
        Down = 3,
        None = 4
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem)
        {
            moveVector = Vector2.zero;
            moveDir = MoveDirection.None;
        }

        public Vector2 moveVector { get; set; }
        public MoveDirection moveDir { get; set; }
    }

    public struct RaycastResult
    {
        GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
            set { m_GameObject = value; }
        }

        public BaseRaycaster module;
        public int depth;
        public Vector2 screenPosition;

        public bool isValid
        {
            get { return module != null && m_GameObject != null; }
        }

        public void Clear()
        {
            m_GameObject = null;
            module = null;
            depth = 0;
            screenPosition = Vector2.zero;
        }

        public override string ToString()
        {
            return isValid ? "Name: " + m_GameObject : "";
        }
    }

    // Raycasters register while enabled; the event system asks each in turn.
    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> all = new List<BaseRaycaster>();

        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        protected override void OnEnable()
        {
            base.OnEnable();
            all.Add(this);
        }

        protected override void OnDisable()
        {
            all.Remove(this);
            base.OnDisable();
        }
    }
}
