using System;
using UnityEngine;

/// <summary>
/// Base of the legacy OnGUI widgets. Draws its texture and text in OnGUI at appearance.guiDepth, places
/// itself from position each LateUpdate, and turns the left mouse button into the OnMouseEnterGUI,
/// OnLeftMouseDown... hooks and the matching GUIOnMouseHover, GUILeftMouseDown... messages to its own
/// object. All rectangles are in GUI pixels, measured from the top-left corner of the screen.
/// </summary>
public class GUIObject : MonoBehaviour
{
	/// <summary>
	/// Screen corner that the inset is measured from when position.insetForScreenEdge is set.
	/// </summary>
	public enum GUIObjectScreenEdge
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	public GUIObjectAppearance appearance = new GUIObjectAppearance();
	public GUIObjectPosition position = new GUIObjectPosition();
	public GUIObjectText text = new GUIObjectText();
	public GUIObjectInteraction interaction = new GUIObjectInteraction();

	/// <summary>
	/// Raised with the new value whenever appearance.draw changes, by Show, Hide or a direct write.
	/// </summary>
	public event Action<bool> drawStateChangeEvent;
	/// <summary>
	/// Notified on a left click released over this object, before the OnLeftMouseUpOverGUI hook.
	/// </summary>
	public Observer OnLeftMouseUpOverGUIObserver = new Observer();

	private Rect _screenRect;
	private float _textAlpha = 1;
	private bool _drawState;
	private bool _hierarchyDrawState;
	private bool _mouseOver;
	private bool _leftMouseHeld;

	/// <summary>
	/// The inset's x and y; setting it moves the object and keeps its size.
	/// </summary>
	public Vector2 pos
	{
		get
		{
			return new Vector2(position.pixelInset.x, position.pixelInset.y);
		}
		set
		{
			position.pixelInset.x = value.x;
			position.pixelInset.y = value.y;
		}
	}

	/// <summary>
	/// Alpha of the text and its shadow, 1 unless changed.
	/// </summary>
	public float textAlpha
	{
		get
		{
			return _textAlpha;
		}
		set
		{
			_textAlpha = value;
		}
	}

	/// <summary>
	/// True while this object and every enabled GUIObject above it draw.
	/// </summary>
	public bool isDrawingInHierarchy
	{
		get
		{
			if(!appearance.draw)
				return false;
			// A disabled parent does not hide its children; only a parent that is hidden does.
			for(GUIObject p = parentGUI; p != null; p = p.parentGUI)
			{
				if(p.enabled && !p.appearance.draw)
					return false;
			}
			return true;
		}
	}

	public void Show()
	{
		appearance.draw = true;
		// Shown objects take the mouse and hidden ones ignore it.
		interaction.ignoreMouse = false;
		CheckDrawState();
	}

	public void Hide()
	{
		appearance.draw = false;
		interaction.ignoreMouse = true;
		CheckDrawState();
	}

	/// <summary>
	/// The nearest GUIObject on the objects above this one, or null for a root.
	/// </summary>
	private GUIObject parentGUI
	{
		get
		{
			Transform parent = transform.parent;
			return parent != null ? parent.GetComponentInParent<GUIObject>() : null;
		}
	}

	/// <summary>
	/// Alpha passed down from the parents that this object inherits transparency from.
	/// </summary>
	private float inheritedAlpha
	{
		get
		{
			GUIObject parent = parentGUI;
			if(!appearance.inheritTransparency || parent == null)
				return 1;
			return parent.appearance.textureColor.a * parent.inheritedAlpha;
		}
	}

	private void Awake()
	{
		// Starting states raise no events; only later changes do.
		_drawState = appearance.draw;
		_hierarchyDrawState = isDrawingInHierarchy;
		OnAwake();
	}

	protected virtual void Start()
	{
		OnStart();
	}

	private void Update()
	{
		CheckDrawState();
		UpdateMouse();
		OnUpdate();
	}

	private void LateUpdate()
	{
		// While the parent is disabled its rectangle stops moving, and so does this one unless
		// forceGlobalPosition is set.
		GUIObject parent = parentGUI;
		if(parent == null || parent.enabled || position.forceGlobalPosition)
			_screenRect = PlaceRect();

		if(text.getInsetFromPixelInset)
			text.textInset = position.pixelInset;
	}

	private void OnGUI()
	{
		if(!isDrawingInHierarchy || appearance.invisible)
			return;

		GUI.depth = appearance.guiDepth;
		Color previousColor = GUI.color;
		float alpha = inheritedAlpha;

		if(appearance.texture != null)
		{
			Color c = appearance.textureColor;
			GUI.color = new Color(c.r, c.g, c.b, c.a * alpha);
			GUI.DrawTexture(_screenRect, appearance.texture, appearance.textureScaleMode);
		}

		if(!string.IsNullOrEmpty(text.text))
			DrawText(alpha * _textAlpha);

		GUI.color = previousColor;
	}

	private void OnDestroy()
	{
		OnTerminate();
	}

	/// <summary>
	/// Draws the shadow first, at textShadowOffset and spread shadowSize pixels each way, then the
	/// text on top.
	/// </summary>
	private void DrawText(float alpha)
	{
		Rect textRect = PlaceInset(text.textInset, text.textInset.width, text.textInset.height);

		if(text.textShadow)
		{
			Color s = text.textShadowColor;
			GUI.color = new Color(s.r, s.g, s.b, s.a * alpha);
			for(int dx = -text.shadowSize; dx <= text.shadowSize; dx++)
			{
				for(int dy = -text.shadowSize; dy <= text.shadowSize; dy++)
				{
					Rect shadowRect = new Rect(textRect.x + text.textShadowOffset.x + dx, textRect.y + text.textShadowOffset.y + dy, textRect.width, textRect.height);
					DrawLabel(shadowRect);
				}
			}
		}

		GUI.color = new Color(1, 1, 1, alpha);
		DrawLabel(textRect);
	}

	private void DrawLabel(Rect rect)
	{
		if(text.textStyle != null)
			GUI.Label(rect, text.text, text.textStyle);
		else
			GUI.Label(rect, text.text);
	}

	/// <summary>
	/// Raises drawStateChangeEvent and OnHierarchyDrawChange for changes made since the last check.
	/// </summary>
	private void CheckDrawState()
	{
		bool draw = appearance.draw;
		if(draw != _drawState)
		{
			_drawState = draw;
			if(drawStateChangeEvent != null)
				drawStateChangeEvent(draw);
		}

		bool hierarchyDraw = isDrawingInHierarchy;
		if(hierarchyDraw != _hierarchyDrawState)
		{
			_hierarchyDrawState = hierarchyDraw;
			OnHierarchyDrawChange(hierarchyDraw);
		}
	}

	/// <summary>
	/// A press counts only when it starts over this object; its release always calls OnLeftMouseUp,
	/// and OnLeftMouseUpOverGUI too when it ends over the object.
	/// </summary>
	private void UpdateMouse()
	{
		bool over = isDrawingInHierarchy && !interaction.ignoreMouse && IsMouseOver();

		if(over && !_mouseOver)
		{
			_mouseOver = true;
			OnMouseEnterGUI();
			SendMessage("GUIOnMouseHover", SendMessageOptions.DontRequireReceiver);
		}
		else if(!over && _mouseOver)
		{
			_mouseOver = false;
			OnMouseExitGUI();
			SendMessage("GUIOnMouseExit", SendMessageOptions.DontRequireReceiver);
		}

		if(over && Input.GetMouseButtonDown(0))
		{
			_leftMouseHeld = true;
			OnLeftMouseDown();
			SendMessage("GUILeftMouseDown", SendMessageOptions.DontRequireReceiver);
		}
		else if(_leftMouseHeld && !Input.GetMouseButton(0))
		{
			_leftMouseHeld = false;
			OnLeftMouseUp();
			SendMessage("GUILeftMouseUp", SendMessageOptions.DontRequireReceiver);
			if(over)
			{
				OnLeftMouseUpOverGUIObserver.Notify();
				OnLeftMouseUpOverGUI();
				SendMessage("GUILeftMouseUpOverGUI", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Over this object's rectangle, or, unless interaction.solo is set, over a drawn GUIObject
	/// below it.
	/// </summary>
	private bool IsMouseOver()
	{
		Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if(_screenRect.Contains(mouse))
			return true;
		if(interaction.solo)
			return false;

		foreach(GUIObject child in GetComponentsInChildren<GUIObject>())
		{
			if(child != this && child.isDrawingInHierarchy && child._screenRect.Contains(mouse))
				return true;
		}
		return false;
	}

	/// <summary>
	/// The object's screen rectangle: the pixel inset placed in its frame, sized from the texture or
	/// stretched across the screen when appearance asks for it, or moved onto position.lockTarget.
	/// </summary>
	private Rect PlaceRect()
	{
		float width = position.pixelInset.width;
		float height = position.pixelInset.height;
		if(appearance.sizeFromTexture && appearance.texture != null)
		{
			width = appearance.texture.width;
			height = appearance.texture.height;
		}

		Rect rect = PlaceInset(position.pixelInset, width, height);

		if(position.lockTarget != null)
		{
			rect.x = position.lockTarget._screenRect.x;
			rect.y = position.lockTarget._screenRect.y;
		}
		if(appearance.spanScreenWidth)
		{
			rect.x = 0;
			rect.width = Screen.width;
		}
		if(appearance.spanScreenHeight)
		{
			rect.y = 0;
			rect.height = Screen.height;
		}
		return rect;
	}

	/// <summary>
	/// Places an inset of the given size in the frame: the screen when insetForScreenEdge is set (from
	/// the edgePosition corner), else relativeOverrideTarget, else the parent GUIObject (from its top-left
	/// corner). centerX and centerY center the object in the frame and offset it from there. A root
	/// object is also moved by its transform's x and y as fractions of the screen, unless
	/// ignoreTransformPosition is set.
	/// </summary>
	private Rect PlaceInset(Rect inset, float width, float height)
	{
		Rect frame = new Rect(0, 0, Screen.width, Screen.height);
		bool fromRight = false;
		bool fromBottom = false;
		bool root = false;

		if(position.insetForScreenEdge)
		{
			fromRight = position.edgePosition == GUIObjectScreenEdge.TopRight || position.edgePosition == GUIObjectScreenEdge.BottomRight;
			fromBottom = position.edgePosition == GUIObjectScreenEdge.BottomLeft || position.edgePosition == GUIObjectScreenEdge.BottomRight;
		}
		else
		{
			GUIObject frameObject = position.relativeOverrideTarget != null ? position.relativeOverrideTarget : FrameParent();
			if(frameObject != null)
				frame = frameObject._screenRect;
			else
				root = true;
		}

		float dx = position.inverseXInset ? -inset.x : inset.x;
		float dy = position.inverseYInset ? -inset.y : inset.y;

		float x;
		if(position.centerX)
			x = frame.x + (frame.width - width) / 2 + dx;
		else if(fromRight)
			x = frame.x + frame.width - width - dx;
		else
			x = frame.x + dx;

		float y;
		if(position.centerY)
			y = frame.y + (frame.height - height) / 2 + dy;
		else if(fromBottom)
			y = frame.y + frame.height - height - dy;
		else
			y = frame.y + dy;

		if(root && !position.ignoreTransformPosition)
		{
			Vector3 t = transform.position;
			x += t.x * Screen.width;
			y += t.y * Screen.height;
		}

		return new Rect(x, y, width, height);
	}

	/// <summary>
	/// The parent GUIObject this one is placed in; with forceGlobalPosition, disabled parents are
	/// passed over.
	/// </summary>
	private GUIObject FrameParent()
	{
		GUIObject parent = parentGUI;
		if(position.forceGlobalPosition)
		{
			while(parent != null && !parent.enabled)
				parent = parent.parentGUI;
		}
		return parent;
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	protected virtual void OnTerminate()
	{
	}

	/// <summary>
	/// Called when the object starts or stops drawing because it or a parent was shown or hidden.
	/// </summary>
	protected virtual void OnHierarchyDrawChange(bool newState)
	{
	}

	protected virtual void OnMouseEnterGUI()
	{
	}

	protected virtual void OnMouseExitGUI()
	{
	}

	protected virtual void OnLeftMouseDown()
	{
	}

	protected virtual void OnLeftMouseUp()
	{
	}

	protected virtual void OnLeftMouseUpOverGUI()
	{
	}
}
