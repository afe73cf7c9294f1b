// Stand-in's own UI driver (not an engine API): lets the start program click, submit and type into UI objects.
//   UIInput.Click(go)        a left press and release on go, as the input module does it: a press outside the current
//                            selection deselects; down goes to the first pointer-down handler from go upwards
//                            (a Selectable there selects itself), up and click to the pressed object, so a
//                            Button invokes onClick, a Toggle flips, an InputField takes focus, and any
//                            IPointerClickHandler script runs. False when nothing handled the click, or when go is
//                            not shown: inactive, or under a canvas group at alpha 0 or not blocking raycasts.
//   UIInput.Type(go, text)   selects go's InputField, sets its text (onValueChanged when it changes) and ends the
//                            edit. False when the field is hidden, inactive or not interactable.
// The selection goes through EventSystem.current; without one, the events still run.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class UIInput
    {
        public static bool Click(GameObject go)
        {
            if (!Shown(go))
                return false;
            EventSystem es = EventSystem.current;
            PointerEventData data = new PointerEventData(es);
            data.button = PointerEventData.InputButton.Left;
            data.position = ScreenCenter(go);
            RaycastResult hit = new RaycastResult();
            hit.gameObject = go;
            hit.screenPosition = data.position;
            data.pointerCurrentRaycast = hit;
            PointerEvents.Press(es, data, go);
            GameObject pressed = data.pointerPress;
            PointerEvents.Release(data, go);
            return pressed != null;
        }

        public static bool Type(GameObject go, string text)
        {
            InputField field = go == null ? null : go.GetComponent<InputField>();
            if (field == null)
            {
                Debug.LogError("UIInput.Type: " + go + " has no InputField.");
                return false;
            }
            if (!Shown(go) || !field.IsActive() || !field.IsInteractable())
                return false;
            EventSystem es = EventSystem.current;
            if (es != null && !es.alreadySelecting)
                es.SetSelectedGameObject(go);
            field.ActivateInputField();
            field.text = text;
            field.DeactivateInputField();
            return true;
        }

        // Active, and under no canvas group that hides it from the pointer.
        public static bool Shown(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
                return false;
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && (group.alpha <= 0f || !group.blocksRaycasts))
                    return false;
                if (group != null && group.enabled && group.ignoreParentGroups)
                    break;
            }
            return true;
        }

        // The middle of the object's rect on screen (its world corners), or its position when it has no rect.
        static Vector2 ScreenCenter(GameObject go)
        {
            RectTransform rt = go.transform as RectTransform;
            if ((object)rt == null)
                return go.transform.position;
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            return (corners[0] + corners[2]) * 0.5f;
        }
    }
}
