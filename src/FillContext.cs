using System.Drawing;

/// <summary>
/// A fill as the chart brushes read it: none, a solid colour or a gradient.
/// </summary>
/// <remarks>
/// A new fill is solid with no colour yet: the shapes paint such a fill white. Whoever builds the
/// shape's style from its fill format sets NoFill, FillColor and Gradient.
/// </remarks>
internal class FillContext
{
    internal bool NoFill;

    internal Color FillColor = Color.Empty;

    internal GradientFills.GradientDefinition Gradient;

    /// <summary>
    /// True when nothing is filled; the drawing code asks this under each of these names.
    /// </summary>
    internal bool IsNone() { return this.NoFill; }

    internal bool IsEmpty() { return this.NoFill; }

    internal bool IsHidden() { return this.NoFill; }

    internal bool IsNoFill() { return this.NoFill; }

    internal bool IsUnfilled() { return this.NoFill; }

    internal bool Prepare() { return this.NoFill; }

    internal bool IsGradient() { return this.Gradient != null; }

    internal GradientFills.GradientDefinition GetGradient() { return this.Gradient; }

    internal Color GetColor() { return this.FillColor; }

    internal Color GetBrush() { return this.FillColor; }

    internal Color GetFillColor() { return this.FillColor; }

    internal void SetColor(Color value) { this.FillColor = value; }

    internal void SetFillColor(Color value) { this.FillColor = value; }

    /// <summary>
    /// True while no visible colour is set (empty or fully transparent); the shapes then paint
    /// white.
    /// </summary>
    internal bool HasNoColor() { return this.FillColor.A == 0; }

    internal bool IsTransparent() { return this.HasNoColor(); }

    internal bool IsDefault() { return this.HasNoColor(); }

    internal bool IsColorless() { return this.HasNoColor(); }
}
