/// <summary>
/// Two book image sizes, OnePage and TwoPage; OnePage is the default zero value.
/// </summary>
public enum BookImageSize {
    OnePage,
    TwoPage,
}
