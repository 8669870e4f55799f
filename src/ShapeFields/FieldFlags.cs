namespace ShapeFields
{
    /// <summary>
    /// A field of a shape.
    /// </summary>
    internal enum FieldFlags
    {
        Text,
        LineWeight,
        BlackWhiteMode,
        ClickHyperlink,
        ClientData,
        EffectDag,
        EffectList,
        LineAlignment,
        LineCap,
        LineCompound,
        LineCustomDash,
        LineExtensions,
        LineFill,
        LineGradientFill,
        LineJoinBevel,
        LineJoinMiter,
        LineJoinRound,
        LinePatternFill,
        LinePresetDash,
        LineWidth,
        LocksText,
        Macro,
        NonVisualExtensions,
        NonVisualShapeProperties,
        Published,
        Scene3D,
        Shape3D,
        ShapeId,
        ShapePropertiesExtensions,
        TextBody,
        TextLink,
    }
}
