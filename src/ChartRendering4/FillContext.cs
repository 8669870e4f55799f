/// <summary>
/// A fill as the chart brushes read it: none, a solid colour or a gradient.
/// </summary>
internal class FillContext
{
}
