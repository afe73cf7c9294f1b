/*
 * Splits a text asset into book pages wherever three line breaks occur in a row, in Unix or
 * Windows form. Setting contents passes its text to textAsset, whose setter splits it at once, and
 * Awake splits any asset already assigned, so pages are ready whichever way the asset arrives.
 */
using UnityEngine;

public class BookText : MonoBehaviour 
{
    TextAsset _textAsset;
    public TextAsset textAsset
    {
        get
        {
            return _textAsset;
        }
        set
        {
            _textAsset = value;

            if(_textAsset != null)
                LoadPageDataFromAsset();
        }
    }

    BookContents _contents;
    public BookContents contents
    {
        get
        {
            return _contents;
        }
        set
        {
            _contents = value;

            if(_contents != null)
                textAsset = _contents.text;
        }
    }

    string[] _pages;
    public int pageCount
    {
        get
        {
            if (_pages != null)
                return _pages.Length;

            return 0;
        }
        
        
    }

    public string GetPage(int pageNum)
    {
        if (HasPage(pageNum))
        {
            return _pages[pageNum];
        }

        return string.Empty;
    }

    public bool HasPage(int pageNum)
    {
        if (pageNum < pageCount)
            return true;

        return false;
    }


    void Awake()
    {
        LoadPageDataFromAsset();
    }

    void LoadPageDataFromAsset()
    {
        if (textAsset)
        {
            // Example: "a\n\n\nb" gives the pages "a" and "b"; StringSplitOptions.None keeps any
            // empty pages that longer runs of blank lines produce.
            _pages = textAsset.text.Split(new string[] {"\n\n\n", "\r\n\r\n\r\n"}, System.StringSplitOptions.None);
        }
    }

}
