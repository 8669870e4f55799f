/*
 * Holds the settings needed to draw one sparkline and, once a render context is supplied, draws it
 * with the renderer that matches the group's type. The three constructors differ only in the
 * output they record: an image file path, none, or a stream. SetContext must run before
 * RenderByType, because the context is passed straight to the renderer and otherwise stays null.
 */
using System;

namespace SparklineTasks
{
    internal class SparklineRenderTask : ExportRenderCallbacks.RenderCallback
    {
        private string imageFile;
        private Aspose.Cells.Rendering.ImageOrPrintOptions options;
        private Aspose.Cells.Charts.SparklineGroup sparklineGroup;
        private Aspose.Cells.Charts.Sparkline sparkline;
        /// <summary>
        /// These row and column offsets are handed to the renderer together with the sparkline's
        /// range areas.
        /// </summary>
        private int rowOffset;
        private int columnOffset;
        private System.IO.Stream outputStream;
        private RenderTargets.RenderContext context;

        internal SparklineRenderTask(string imgFile, Aspose.Cells.Rendering.ImageOrPrintOptions opts, Aspose.Cells.Charts.SparklineGroup group, Aspose.Cells.Charts.Sparkline spLine, int rowOff, int colOff)
        {
            // The field starts empty and is then replaced by imgFile, so it ends up null if null
            // is passed.
            this.imageFile = "";
            this.imageFile = imgFile;
            this.options = opts;
            this.sparklineGroup = group;
            this.sparkline = spLine;
            this.rowOffset = rowOff;
            this.columnOffset = colOff;
        }

        internal SparklineRenderTask(Aspose.Cells.Rendering.ImageOrPrintOptions opts, Aspose.Cells.Charts.SparklineGroup group, Aspose.Cells.Charts.Sparkline spLine, int rowOff, int colOff)
        {
            this.imageFile = "";
            this.options = opts;
            this.sparklineGroup = group;
            this.sparkline = spLine;
            this.rowOffset = rowOff;
            this.columnOffset = colOff;
        }

        internal SparklineRenderTask(System.IO.Stream stm, Aspose.Cells.Rendering.ImageOrPrintOptions opts, Aspose.Cells.Charts.SparklineGroup group, Aspose.Cells.Charts.Sparkline spLine, int rowOff, int colOff)
        {
            this.imageFile = "";
            this.outputStream = stm;
            this.options = opts;
            this.sparklineGroup = group;
            this.sparkline = spLine;
            this.rowOffset = rowOff;
            this.columnOffset = colOff;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public RenderTargets.RenderContext GetContext()
        {
            return this.context;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetContext(RenderTargets.RenderContext value)
        {
            this.context = value;
        }

        /// <summary>
        /// Builds a fresh renderer on each call, passing the sparkline's range areas, the offsets,
        /// null and the current context, then renders.
        /// </summary>
        public void RenderByType()
        {
            // Line, Column and Stacked are checked in turn; a group of any other type draws
            // nothing.
            if (this.sparklineGroup.Type == Aspose.Cells.Charts.SparklineType.Line)
            {
                new Sparklines.SparklineRenderer(this.sparklineGroup, this.sparkline.GetRangeAreas(), this.rowOffset, this.columnOffset, null, this.GetContext()).Render();
                return;
            }
            if (this.sparklineGroup.Type == Aspose.Cells.Charts.SparklineType.Column)
            {
                new SparklineCharts.SparklineRenderer(this.sparklineGroup, this.sparkline.GetRangeAreas(), this.rowOffset, this.columnOffset, null, this.GetContext()).Render();
                return;
            }
            if (this.sparklineGroup.Type == Aspose.Cells.Charts.SparklineType.Stacked)
            {
                // The branches differ only in the renderer class they construct; their argument
                // lists are identical.
                new SparklineRendering.SparklineRenderer(this.sparklineGroup, this.sparkline.GetRangeAreas(), this.rowOffset, this.columnOffset, null, this.GetContext()).Render();
            }
        }
    }
}
