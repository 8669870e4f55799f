namespace ExportRenderCallbacks
{
    /// <summary>
    /// A drawing job that an image or metafile exporter runs on the render context that it makes.
    /// </summary>
    internal interface RenderCallback
    {
        RenderTargets.RenderContext GetContext();

        void SetContext(RenderTargets.RenderContext value);

        void RenderByType();
    }
}
