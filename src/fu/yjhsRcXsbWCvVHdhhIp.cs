namespace fu
{
    /// <summary>
    /// An embedded part of a chart or sheet.
    /// </summary>
    internal class yjhsRcXsbWCvVHdhhIp
    {
    }
}
