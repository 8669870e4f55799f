/*
 * Captures a style's locked and formula-hidden settings so they can be compared and copied onto
 * another style. FromStyle returns null unless the style or its parent has protection settings.
 */
namespace App.ProtectionModel
{
    internal class ProtectionInfo
    {
        internal bool IsLocked;

        internal bool IsFormulaHidden;

        internal ProtectionInfo()
        {
            Runtime3.Bootstrap.Initialize();
            // Starts locked with formulas visible.
            IsLocked = true;
            IsFormulaHidden = false;
        }

        internal bool IsSameAs(ProtectionInfo other)
        {
            return this.IsLocked == other.IsLocked && this.IsFormulaHidden == other.IsFormulaHidden;
        }

        internal void Apply(Aspose.Cells.Style style)
        {
            style.IsLocked = this.IsLocked;
            style.IsFormulaHidden = this.IsFormulaHidden;
        }

        internal static ProtectionInfo FromStyle(Aspose.Cells.Style style)
        {
            // The parent only decides whether protection is present; the values are still read
            // from the style itself.
            if (!style.HasProtectionSettings())
            {
                Aspose.Cells.Style parent = style.ParentStyle;
                if (parent == null || !parent.HasProtectionSettings()) return null;
            }
            ProtectionInfo info = new ProtectionInfo();
            info.IsLocked = style.IsLocked;
            info.IsFormulaHidden = style.IsFormulaHidden;
            return info;
        }
    }
}
