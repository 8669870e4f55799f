using System.Drawing.Drawing2D;
using FR6tEyt49VIeQBt09mY;

namespace LineFormats
{
    /// <summary>
    /// Only Width and DashStyle can be read back; every other setting is write-only, so the current
    /// state cannot be queried through this contract.
    /// </summary>
    internal interface ILineFormat
    {
        double Width { get; set; }

        [System.Runtime.CompilerServices.SpecialName]
        void SetFillBrush(FillBrushes.FillBrush value);

        DashKind DashStyle { get; set; }

        [System.Runtime.CompilerServices.SpecialName]
        void SetFillPattern(FillPatterns.FillPattern value);

        [System.Runtime.CompilerServices.SpecialName]
        void SetFillColor(FillColors.FillColor value);

        [System.Runtime.CompilerServices.SpecialName]
        void SetLineColor(LineColors.LineColor value);

        [System.Runtime.CompilerServices.SpecialName]
        void SetLineStartCap(LineStartCaps.LineStartCap value);

        [System.Runtime.CompilerServices.SpecialName]
        void SetLineEndCap(LineEndCaps.LineJoin value);

        /// <summary>
        /// Takes the same colour type as SetLineColor, so one value can be passed to both.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void SetLineJoinColor(LineColors.LineColor value);

        [System.Runtime.CompilerServices.SpecialName]
        void SetLineJoinStyle(LineStartCaps.LineStartCap value);

        [System.Runtime.CompilerServices.SpecialName]
        void SetLineJoinCap(LineEndCaps.LineJoin value);
    }
}
