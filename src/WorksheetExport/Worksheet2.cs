/// <summary>
/// A sheet as the binary writers hold it.
/// </summary>
internal class Worksheet2
{
}
