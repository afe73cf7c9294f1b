/*
 * Serializable data types that pair a text asset with image pages placed by page number.
 */
using UnityEngine;
using System;

[Serializable]
public class BookContents {
	public TextAsset text;
	public BookImagePage[] images;
}

[Serializable]
public class BookImagePage {
	public int pageNumber;
	public Texture texture;
	public BookImageSize size;
}
