/*
 * Shows a book's TextAsset on one or two page buttons through a static instance set in Awake, so
 * Open, Close and Toggle need that Awake to have run. Opening starts at page 0, the page buttons
 * turn the view forward or back, and the book closes when the linked inventory window closes.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BookTextGUI : MonoBehaviour
{
    public static BookTextGUI instance;

    public BookText bookText;
    public GUIObject rootGUIObject;

    public GUIButton leftPage;
    public GUIButton rightPage;

    private int _leftPageIndex;

    public GUIWindow inventoryGUI;

    public static void Open(TextAsset textAsset)
    {
        if (textAsset == null)
        {
            return;
        }

        instance.bookText.textAsset = textAsset;
        // Reopening always starts at the first pages, not where the reader left off.
        instance._leftPageIndex = 0;
        instance.SetPageText();
        instance.rootGUIObject.Show();
    }

    public static void Close()
    {
        instance.rootGUIObject.Hide();
    }

    /// <summary>
    /// Closes when the book is drawn; otherwise it opens, and a null asset leaves it closed.
    /// </summary>
    public static void Toggle(TextAsset textAsset)
    {
        if (instance.rootGUIObject.appearance.draw)
        {
            Close();
        }
        else if (textAsset != null)
        {
            Open(textAsset);
        }
    }

    public void TurnPageRight()
    {
        int newIndex;
        // With a right page the view is a two-page spread, so turning moves by 2; from index 2 it
        // goes to 4.
        if (rightPage)
        {
            newIndex = _leftPageIndex + 2;
        }
        else
        {
            newIndex = _leftPageIndex + 1;
        }

        // An invalid index leaves the page, its text and the sound unchanged.
        if (ValidatePageIndex(newIndex))
        {
            _leftPageIndex = newIndex;
            SetPageText();
            GetComponent<AudioSource>().Play();
        }
    }

    public void TurnPageLeft()
    {
        int newIndex;
        if (rightPage)
        {
            newIndex = _leftPageIndex - 2;
        }
        else
        {
            newIndex = _leftPageIndex - 1;
        }

        if (ValidatePageIndex(newIndex))
        {
            _leftPageIndex = newIndex;
            SetPageText();
            GetComponent<AudioSource>().Play();
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        leftPage.buttonPressedEvent += TurnPageLeft;
        rightPage.buttonPressedEvent += TurnPageRight;

        if (inventoryGUI)
        {
            inventoryGUI.openStateChangedEvent += InventoryOpenStateChanged;
        }
    }

    void SetPageText()
    {
        if (leftPage)
        {
            leftPage.text.text = bookText.GetPage(_leftPageIndex);
        }

        if (rightPage)
        {
            rightPage.text.text = bookText.GetPage(_leftPageIndex + 1);
        }
    }

    /// <summary>
    /// Rejects negative indexes and any index the book has no page for.
    /// </summary>
    bool ValidatePageIndex(int i)
    {
        if (i < 0)
        {
            return false;
        }

        if (!bookText.HasPage(i))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only a closing inventory affects the book; opening the inventory does nothing here.
    /// </summary>
    void InventoryOpenStateChanged(bool newState)
    {
        if (!newState)
        {
            Close();
        }
    }
}
