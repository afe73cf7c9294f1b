/*
 * Ties this object's GUIWindow to a list of other windows in both directions. Opening or closing
 * any linked window opens or closes this one when mirrorOpen or mirrorClose allow it. This
 * window's own open or close opens or closes every linked window according to the four flags.
 * GUIWindow.Open and Close return early when the state is unchanged, which stops these two-way
 * links from repeating forever.
 */
using UnityEngine;

public class LinkToWindow : MonoBehaviour {

    public bool mirrorOpen = true;
    public bool mirrorClose = true;

    public bool openMirroredOnOpen;
    public bool closeMirroredOnOpen;
    public bool openMirroredOnClose;
    /// <summary>
    /// By default, closing this window closes every linked window.
    /// </summary>
    public bool closeMirroredOnClose = true;

    public GUIWindow[] linkedWindows;

    private GUIWindow _thisWindow;

    // Use this for initialization
    void Start ()
    {
	    _thisWindow = GetComponent<GUIWindow>();

        _thisWindow.openStateChangedEvent += ThisOpenStateChanged;

        foreach (GUIWindow guiWindow in linkedWindows)
        {
            guiWindow.openStateChangedEvent += OtherOpenStateChanged;
        }
    }

    void OtherOpenStateChanged(bool isOpen)
    {
        if (isOpen && mirrorOpen)
        {
            _thisWindow.Open();
        }
        else if (!isOpen && mirrorClose)
        {
            _thisWindow.Close();
        }
    }

    void ThisOpenStateChanged(bool isOpen)
    {
        if (isOpen)
        {
            // When both flags for a case are set, opening the linked windows wins.
            if (openMirroredOnOpen)
            {
                foreach (GUIWindow linkedWindow in linkedWindows)
                {
                    linkedWindow.Open();
                }
            }
            else if (closeMirroredOnOpen)
            {
                foreach (GUIWindow linkedWindow in linkedWindows)
                {
                    linkedWindow.Close();
                }
            }
        }
        else
        {
            if (openMirroredOnClose)
            {
                foreach (GUIWindow linkedWindow in linkedWindows)
                {
                    linkedWindow.Open();
                }
            }
            else if (closeMirroredOnClose)
            {
                foreach (GUIWindow linkedWindow in linkedWindows)
                {
                    linkedWindow.Close();
                }
            }
        }
    }
}
