using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;
using Json = System.Collections.Generic.Dictionary<string, object>;

[RequireComponent(typeof(AudioSource))]
public class BookUI : UIElement
{
	// the two text fields that display the actual text/contents
	public Text leftPageText, rightPageText;

	// the two raw images that display the book's contents
	// we display one full-width image if it's specified that it is full width
	// otherwise we do two one-page images
	public RawImage fullImage, leftPageImage, rightPageImage;

	// the current page will actually include two pages
	// in our data we record pages like the following: 
	// _pageData[ current ], _pageData[ current + 1 ]
	int _leftPageIndex = 0;

	BookPageData[] _pageData;

	private class BookPageData
	{
		public Texture texture;
		public string text;
		public BookImageSize textureSize;
		
		public BookPageData() { }
		public BookPageData( string text ) { this.text = text; }
		public BookPageData( Texture texture, BookImageSize textureSize ) {
			this.texture = texture;
			this.textureSize = textureSize;
		}

		public static BookPageData blank {
			get { return new BookPageData(); }
		}
	}

	public static BookUI instance;

	public void Show( TextAsset textAsset ) {
		var bookContents = new BookContents();
		bookContents.text = textAsset;
		Show( bookContents );
	}

	public void Show( BookContents contents ) {
		if( contents == null )
			return;
		
		bookContents = contents;
		// Restart at the first spread, since the new contents may be shorter than the old.
		_leftPageIndex = 0;
		PopulatePages();
		
		Show();
	}

	public void Toggle( TextAsset textAsset ) {
		var bookContents = new BookContents();
		bookContents.text = textAsset;
		Toggle( bookContents );
	}

	public void Toggle( BookContents contents ) {
		if( !shownState )
			Show( contents );
		else
			Hide();
	}

	public void TurnPageRight() {
		int nextPage;
		
		// With a right page present, a turn moves a whole spread of two pages, otherwise one page.
		if( rightPageText )
			nextPage = _leftPageIndex + 2;		
		else
			nextPage = _leftPageIndex + 1;
		
		// Turning past either end does nothing and plays no sound.
		if( ValidatePageIndex( nextPage ) ) {
			_leftPageIndex = nextPage;
			PopulatePages();
			GetComponent< AudioSource >().Play();
		}
	}

	public void TurnPageLeft() {
		int nextPage;
		
		if( rightPageText )
			nextPage = _leftPageIndex - 2;		
		else
			nextPage = _leftPageIndex - 1;
		
		if( ValidatePageIndex( nextPage ) ) {
			_leftPageIndex = nextPage;
			PopulatePages();
			GetComponent< AudioSource >().Play();
		}
	}

	protected override void Awake() {
		base.Awake();
		
		instance = this;
	}

	bool IsOdd( int val ) {
		return !( val % 2 == 0 );
	}

	void PopulatePages() {
		BookPageData left = GetPageData( _leftPageIndex );
		BookPageData right = GetPageData( _leftPageIndex + 1 );
		
		// if the first image is supposed to be a double-wide image, show it full width
		if( left != null ) {
			// A double-wide image on the left page fills the whole spread. Its right page is the
			// blank inserted after it.
			if( left.textureSize == BookImageSize.TwoPage ) {
				leftPageImage.enabled = false;
				PopulatePage( leftPageText, fullImage, left );
			} else {
				fullImage.enabled = false;
				PopulatePage( leftPageText, leftPageImage, left );
			}
		} else {
			PopulatePage( leftPageText, leftPageImage, BookPageData.blank );
		}

		if( right != null ) {
			PopulatePage( rightPageText, rightPageImage, right );
		} else {
			PopulatePage( rightPageText, rightPageImage, BookPageData.blank );			
		}
	}

	void PopulatePage( Text pageText, RawImage image, BookPageData data ) {
		if( data == null ) {
			pageText.text = string.Empty;
			image.enabled = false;
			return;
		}
		
		pageText.text = data.text == null ? string.Empty : data.text;
		
		// populate image
		if( data.texture != null ) {
			image.enabled = true;
			image.texture = data.texture;
		} else {
			image.enabled = false;
		}
	}

	// used when we go between chapters ... resets the book
	public BookContents bookContents {
		set {
			if( value == null ) {
				_pageData = null;
				return;
			}

			List< BookPageData > pageData = new List< BookPageData >();
			string[] splitPageStrings = splitStringToPages( value.text.text );

			pageData.AddRange( splitPageStrings.Select( n => new BookPageData( n ) ) );

			if( value.images != null ) {
				// Images are inserted in list order, so each pageNumber counts pages already
				// shifted by earlier inserts.
				foreach( var i in value.images ) {
					// which index does it go at? a double-wide image must start on a left page
					var pageNum = i.pageNumber;

					if( i.size == BookImageSize.TwoPage ) {
						// Inserting both at the same index puts the image before the blank, so the
						// image takes the left page and the blank the right. An odd index gets one
						// more blank in front, pushing the image to an even (left) slot: inserting
						// at 3 gives blank, image, blank at 3, 4, 5.
						pageData.Insert( pageNum, BookPageData.blank );
						pageData.Insert( pageNum, new BookPageData( i.texture, i.size ) );
						if( IsOdd( pageNum ) )
							pageData.Insert( pageNum, BookPageData.blank );
					} else {
						pageData.Insert( pageNum, new BookPageData( i.texture, i.size ) );
					}
				}
			}

			_pageData = pageData.ToArray();
		}
	}

	bool ValidatePageIndex( int i ) {
		if( ( i >= 0 ) && ( _pageData != null ) && ( i < _pageData.Length ) )
			return true;
		else
			return false;
	}

	string[] splitStringToPages( string s ) {
		if( s == null )
			return null;

		// Pages are separated by two empty lines in either line-ending style. "a\n\n\nb" gives two
		// pages, and empty pages are kept.
		return s.Split( new []{"\n\n\n", "\r\n\r\n\r\n"}, StringSplitOptions.None );
	}

	BookPageData GetPageData( int index ) {
		// Past the end this returns null, which is then drawn as a blank page.
		if( ( _pageData != null ) && ( index < _pageData.Length ) ) {
			return _pageData[ index ];
		}

		return null;
	}
}
