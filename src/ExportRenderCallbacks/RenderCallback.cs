namespace ExportRenderCallbacks
{
    /// <summary>
    /// A drawing job that an image or metafile exporter runs on the render context that it makes.
    /// </summary>
    internal interface RenderCallback
    {
        Drawing2.RenderContext GetContext();

        void SetContext(Drawing2.RenderContext value);

        void RenderByType();
    }
}
