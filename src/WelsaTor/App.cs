namespace WelsaTor
{
    /// <summary>
    /// The program's named hidden strings. Their texts are not in the sources: each member holds
    /// its own name, and base64_decode hands back the key it was given.
    /// </summary>
    internal static class App
    {
        internal static readonly string RangePat1 = nameof(RangePat1);
        internal static readonly string InputMsg1 = nameof(InputMsg1);
        internal static readonly string InputMsg2 = nameof(InputMsg2);
        internal static readonly string InputFontName = nameof(InputFontName);
        internal static readonly string InputLabelTxt = nameof(InputLabelTxt);
        internal static readonly string InputWaterTxt = nameof(InputWaterTxt);
        internal static readonly string InputBtnTxt = nameof(InputBtnTxt);
        internal static readonly string InputTitle = nameof(InputTitle);
        internal static readonly string LocNumsSql = nameof(LocNumsSql);
        internal static readonly string RstFmtStr = nameof(RstFmtStr);
        internal static readonly string SaveFilter = nameof(SaveFilter);
        internal static readonly string SaveDefaultExt = nameof(SaveDefaultExt);
        internal static readonly string SaveFileName = nameof(SaveFileName);
        internal static readonly string SaveMsg1 = nameof(SaveMsg1);
        internal static readonly string SaveMsg2 = nameof(SaveMsg2);
        internal static readonly string FmtStr1 = nameof(FmtStr1);
        internal static readonly string FmtStr2 = nameof(FmtStr2);
        internal static readonly string FmtStr3 = nameof(FmtStr3);
        internal static readonly string FmtStr4 = nameof(FmtStr4);
        internal static readonly string GB2UTF = nameof(GB2UTF);

        internal static string base64_decode(string key) { return key; }
    }
}
