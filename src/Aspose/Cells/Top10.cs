namespace Aspose.Cells
{
    /// <summary>
    /// The top ten rule of a conditional format.
    /// </summary>
    public class Top10
    {
        public Top10()
        {
        }
    }
}
