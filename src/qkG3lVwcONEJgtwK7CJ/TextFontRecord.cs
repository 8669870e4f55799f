namespace qkG3lVwcONEJgtwK7CJ
{
    /// <summary>
    /// Chart record of the font of a text element.
    /// </summary>
    internal class TextFontRecord : Biff2.BiffRecord
    {
    }
}
