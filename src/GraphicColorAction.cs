/*
 * Sets a UI graphic's color. Start fills in the graphic from this object when it is unassigned, so
 * DoAction relies on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicColorAction : MonoBehaviour, IAction
{
    public Graphic graphic;
    public Color color;
    #region IAction implementation

    public void DoAction(object o)
    {
        graphic.color = color;
    }

    #endregion

    void Start()
    {
        if(graphic == null)
        {
            graphic = GetComponent<Graphic>();
        }
    }
}
