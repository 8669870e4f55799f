/*
 * Holds the formatting state of a drawing owner, which is either a chart Area or a Shape. That
 * state covers top and bottom bevels, a preset material, fill and line colors, a position, a z
 * order and an entry list. Bevels are created only on demand, and CopyFrom deep-copies colors and
 * bevels from another instance. It builds the new colors against the workbook reached through this
 * instance's owner, so the owner must be set first. Bevel keeps its sizes as integer EMU and
 * converts to points in its public properties. CellData sorts a boxed cell value into a value type
 * and a category, and gives typed casts for reading it back.
 */
namespace DrawingFormatting
{
    using System;
    using System.Collections;
    using System.Resources;
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using Aspose.Cells.Drawing;

    /// <summary>
    /// Its fields are read and written directly by callers for position and z order; the other
    /// state is reached through accessors.
    /// </summary>
    internal class ShapeFormat
    {
        /// <summary>
        /// Set once in the constructor and only inspected by GetWorksheet, which recognises Area
        /// and Shape owners.
        /// </summary>
        private object owner;
        private Bevel topBevel;
        private Bevel bottomBevel;
        private PresetMaterialType materialType;
        private CellsColor fillColor;
        private CellsColor lineColor;
        internal int positionX;
        internal int positionY;
        private ArrayList entries;
        internal int zOrder;

        /// <summary>
        /// Starts with no bevels, no colors and a material of WarmMatte; any other owner type is
        /// accepted but leads GetWorksheet to return null.
        /// </summary>
        internal ShapeFormat(object a)
        {
            Runtime3.Bootstrap.Initialize();
            this.owner = a;
            this.materialType = PresetMaterialType.WarmMatte;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal Worksheet GetWorksheet()
        {
            // An Area reaches its worksheet through X368xMpsr, the chart collection and method_0,
            // in that order.
            if (this.owner is Area)
            {
                return ((Area) this.owner).X368xMpsr().GetChartCollection().method_0();
            }
            if (this.owner is Shape)
            {
                Shape shape = (Shape) this.owner;
                return shape.GetWorksheet();
            }
            // Any owner other than Area or Shape, including null, has no worksheet.
            return null;
        }

        /// <summary>
        /// Returns null until EnsureTopBevel or CopyFrom has created a bevel, so callers can test
        /// for presence without allocating one.
        /// </summary>
        internal Bevel GetTopBevel()
        {
            return this.topBevel;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Bevel EnsureTopBevel()
        {
            // Lazy creation means repeated calls return the same Bevel, and its edits persist on
            // this format.
            if (this.topBevel == null)
            {
                this.topBevel = new Bevel();
            }
            return this.topBevel;
        }

        internal Bevel GetBottomBevel()
        {
            return this.bottomBevel;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal Bevel EnsureBottomBevel()
        {
            if (this.bottomBevel == null)
            {
                this.bottomBevel = new Bevel();
            }
            return this.bottomBevel;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public PresetMaterialType GetMaterialType()
        {
            return this.materialType;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetMaterialType(PresetMaterialType a)
        {
            this.materialType = a;
        }

        internal CellsColor GetFillColor()
        {
            return this.fillColor;
        }

        internal void SetFillColor(CellsColor a)
        {
            this.fillColor = a;
        }

        internal CellsColor GetLineColor()
        {
            return this.lineColor;
        }

        internal void SetLineColor(CellsColor a)
        {
            this.lineColor = a;
        }

        internal void CopyFrom(ShapeFormat a)
        {
            // The whole copy runs only when this call returns true; otherwise this instance is
            // left unchanged.
            if (Resources2.FeatureFlags.iew(14648))
            {
                this.zOrder = a.zOrder;
                if (a.entries != null)
                {
                    // A new list is filled with the same elements, so adding to or removing from
                    // one list does not affect the other; when the source has no list, the
                    // target's list is kept.
                    this.entries = new ArrayList();
                    this.entries.AddRange(a.entries);
                }
                this.positionX = a.positionX;
                this.positionY = a.positionY;
                if (a.fillColor != null)
                {
                    // Each color is rebuilt against this instance's workbook and then filled
                    // through uTMSrwjWJ from the source's v0suV87sG. A null source color leaves
                    // the target's color as it was.
                    this.fillColor = new CellsColor(this.GetWorksheet().GetWorksheets().GetWorkbook());
                    this.fillColor.v0suV87sG.uTMSrwjWJ(a.fillColor.v0suV87sG);
                }
                if (a.lineColor != null)
                {
                    this.lineColor = new CellsColor(this.GetWorksheet().GetWorksheets().GetWorkbook());
                    this.lineColor.v0suV87sG.uTMSrwjWJ(a.lineColor.v0suV87sG);
                }
                this.materialType = a.materialType;
                // Bevels are copied into fresh objects rather than shared, so later edits to one
                // format's bevel do not reach the other.
                if (a.bottomBevel != null)
                {
                    this.bottomBevel = new Bevel();
                    this.bottomBevel.CopyFrom(a.bottomBevel);
                }
                if (a.topBevel != null)
                {
                    this.topBevel = new Bevel();
                    this.topBevel.CopyFrom(a.topBevel);
                }
            }
        }
    }
}

namespace Aspose.Cells.Drawing
{
    using System;

    /// <summary>
    /// Stores sizes as whole EMU, while Width and Height speak in points via EmuPerPoint.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Bevel
    {
        internal int width;
        internal int height;
        private BevelPresetType presetType;

        /// <summary>
        /// A new bevel defaults to the Circle preset with zero width and height.
        /// </summary>
        internal Bevel()
        {
            Runtime3.Bootstrap.Initialize();
            this.presetType = BevelPresetType.Circle;
        }

        public double Width
        {
            get => 
                ((double) this.width) / DrawingUnitConstants.DesignatorStrings.EmuPerPoint;
            set
            {
                // A positive size on a bevel whose preset is None switches it to Circle; zero or
                // negative sizes leave the preset alone.
                if ((value > 0.0) && (this.presetType == BevelPresetType.None))
                {
                    this.presetType = BevelPresetType.Circle;
                }
                // The int cast truncates toward zero, so setting 1.5 stores 1.5 times EmuPerPoint
                // with any fraction dropped, and reading back can differ slightly.
                this.width = (int) (value * DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
            }
        }

        public double Height
        {
            get => 
                ((double) this.height) / DrawingUnitConstants.DesignatorStrings.EmuPerPoint;
            set
            {
                if ((value > 0.0) && (this.presetType == BevelPresetType.None))
                {
                    this.presetType = BevelPresetType.Circle;
                }
                this.height = (int) (value * DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
            }
        }

        /// <summary>
        /// Setting the preset does not touch the stored sizes, so a bevel can be None yet keep a
        /// width.
        /// </summary>
        public BevelPresetType Type
        {
            get => 
                this.presetType;
            set
            {
                this.presetType = value;
            }
        }

        /// <summary>
        /// The width in EMU, as it is read.
        /// </summary>
        internal int dyh
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// The height in EMU, as it is read.
        /// </summary>
        internal int xKsuHnYSH
        {
            get { return this.height; }
            set { this.height = value; }
        }

        internal int WidthEmu
        {
            get { return this.width; }
        }

        internal int HeightEmu
        {
            get { return this.height; }
        }

        /// <summary>
        /// Copies the preset and both EMU sizes field by field, with no point conversion.
        /// </summary>
        internal void CopyFrom(Bevel a)
        {
            this.presetType = a.presetType;
            this.height = a.height;
            this.width = a.width;
        }
    }
}

namespace CellValues
{
    using Aspose.Cells;
    using Aspose.Cells.Rendering;
    using System;
    using System.Runtime.InteropServices;
    using ErrorValues;

    /// <summary>
    /// kind is stored as given and never read by the methods here.
    /// </summary>
    internal class CellData
    {
        internal int kind;
        internal object value;

        [System.Runtime.CompilerServices.SpecialName]
        internal CellValueType GetValueType()
        {
            // A null value counts as empty, ahead of any type test.
            if (this.value == null)
            {
                return CellValueType.IsNull;
            }
            if (this.value is ErrorValues2.ErrorValue)
            {
                return CellValueType.IsError;
            }
            // Int32 and Double are both numeric here, while Single, Int64 and other numeric codes
            // fall through to IsString.
            switch (Type.GetTypeCode(this.value.GetType()))
            {
                case TypeCode.Boolean:
                    return CellValueType.IsBool;

                case TypeCode.Int32:
                case TypeCode.Double:
                    return CellValueType.IsNumeric;

                case TypeCode.String:
                    // A string for which AlignmentConverter.cbs returns true is reported as an
                    // error rather than text.
                    if (AlignmentConverter.cbs((string) this.value))
                    {
                        return CellValueType.IsError;
                    }
                    return CellValueType.IsString;
            }
            return CellValueType.IsString;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal CellValueTypes.CellValueCategory GetCategory()
        {
            if (this.value == null)
            {
                return CellValueTypes.CellValueCategory.Empty;
            }
            if (this.value is ErrorValues2.ErrorValue)
            {
                return CellValueTypes.CellValueCategory.Error;
            }
            // Unlike GetValueType, an Int32 value falls through to the Text category, since only
            // Double maps to Number.
            switch (Type.GetTypeCode(this.value.GetType()))
            {
                case TypeCode.Double:
                    return CellValueTypes.CellValueCategory.Number;

                case TypeCode.String:
                    if (AlignmentConverter.cbs((string) this.value))
                    {
                        return CellValueTypes.CellValueCategory.Error;
                    }
                    return CellValueTypes.CellValueCategory.Text;

                case TypeCode.Boolean:
                    return CellValueTypes.CellValueCategory.Logical;
            }
            return CellValueTypes.CellValueCategory.Text;
        }

        internal CellData(int a, object b)
        {
            Runtime3.Bootstrap.Initialize();
            this.kind = a;
            this.value = b;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal double GetDouble() => 
            ((double) this.value);

        [System.Runtime.CompilerServices.SpecialName]
        internal ErrorValues2.ErrorValue GetErrorValue()
        {
            // String values are turned into an error value by nJoW9lfLY, and its out flag is
            // discarded.
            if (this.value is string)
            {
                bool flag;
                ErrorValues2.ErrorValue xw = AlignmentConverter.nJoW9lfLY((string) this.value, out flag);
                return xw;
            }
            // Any value that is neither a string nor an ErrorValue makes this cast throw.
            return ((ErrorValues2.ErrorValue) this.value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetBool() => 
            ((bool) this.value);

        /// <summary>
        /// The value as stored: value.
        /// </summary>
        internal object Value => this.value;
    }
}
