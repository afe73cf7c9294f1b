// Stand-in for the engine's UI graphics (Graphic, Text, Image, RawImage), Font, CanvasScaler and GraphicRaycaster: values only, nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }
}

namespace UnityEngine.UI
{
    // A visible UI element: its color and whether the pointer can hit it (when raycastTarget and on a canvas).
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField]
        Color m_Color = Color.white;
        [SerializeField]
        bool m_RaycastTarget = true;
        [SerializeField]
        protected Material m_Material;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        // The material set on this graphic; null when none was set (the stand-in has no default UI material).
        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        string m_Text = "";
        [SerializeField]
        Font m_Font;
        [SerializeField]
        int m_FontSize = 14;
        [SerializeField]
        FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField]
        TextAnchor m_Alignment = TextAnchor.UpperLeft;

        protected Text()
        {
        }

        // Null reads back as empty, as in the engine.
        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        [SerializeField]
        Sprite m_Sprite;
        [SerializeField]
        Type m_Type = Type.Simple;
        [SerializeField]
        float m_FillAmount = 1f;

        protected Image()
        {
        }

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Type type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        // Kept within 0..1.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        Texture m_Texture;
        [SerializeField]
        Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        protected RawImage()
        {
        }

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }

    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        [SerializeField]
        Vector2 m_ReferenceResolution = new Vector2(800f, 600f);

        protected CanvasScaler()
        {
        }

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
            set { m_ReferenceResolution = value; }
        }
    }

    // Hits the graphics of its canvas whose rect holds the pointer's position, taken as a point in the canvas's
    // world plane (a screen-space canvas laid out in screen pixels). Topmost (drawn last) first; a graphic must
    // be active, enabled, a raycast target and not under a CanvasGroup that stops raycasts.
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        protected GraphicRaycaster()
        {
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isActiveAndEnabled)
                return;
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            Vector2 p = eventData.position;
            for (int i = graphics.Length - 1; i >= 0; i--)
            {
                Graphic g = graphics[i];
                if (!g.IsActive() || !g.raycastTarget || g.canvas != canvas)
                    continue;
                RectTransform rt = g.rectTransform;
                if ((object)rt == null || !rt.ContainsWorldPoint(new Vector3(p.x, p.y, rt.position.z)))
                    continue;
                if (!CanvasGroup.AllowsRaycasts(g.gameObject))
                    continue;
                RaycastResult hit = new RaycastResult();
                hit.gameObject = g.gameObject;
                hit.module = this;
                hit.depth = i;
                hit.screenPosition = p;
                resultAppendList.Add(hit);
            }
        }
    }
}
