namespace uknx4yGrmEETTiebVgq
{
    /// <summary>
    /// A frame of a sheet part being written.
    /// </summary>
    internal class o3DYonG1QgosKusnBqa
    {
    }
}
