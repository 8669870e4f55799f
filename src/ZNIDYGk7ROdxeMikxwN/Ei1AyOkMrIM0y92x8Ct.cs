namespace ZNIDYGk7ROdxeMikxwN
{
    /// <summary>
    /// The series information that a legend container hands out.
    /// </summary>
    internal class Ei1AyOkMrIM0y92x8Ct
    {
    }
}
