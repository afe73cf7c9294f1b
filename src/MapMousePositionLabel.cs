/*
 * Shows the grid cell under the mouse in the attached Text, updated each time MapMouseInteraction
 * reports a cell change. It clears the text when the pointer is outside interactionArea.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class MapMousePositionLabel : MonoBehaviour {

    public MapMouseInteraction mapMouseInteraction;
    Text _text;
    public RectTransform interactionArea;

    // Use this for initialization
    void Start () {
        _text = GetComponent<Text>();
        mapMouseInteraction.gridPositionChangedEvent += MouseGridPosChangedEventHandler;
    }

    void MouseGridPosChangedEventHandler(object sender, GridPositionChangedEventArgs args)
    {
        Vector2 mouseOffset = interactionArea.InverseTransformPoint(Input.mousePosition);

        // Checked only when the cell changes, so leaving the area without changing cell keeps the
        // old text.
        if (interactionArea.rect.Contains(mouseOffset))
        {
            _text.text = args.newPosition.ToString();
        }
        else
        {
            _text.text = string.Empty;
        }
    }
}
