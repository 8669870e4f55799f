/*
 * Translates an Aspose.Cells AutoShapeType value into a PresetGeometry member through one static
 * switch that keeps no state and needs no setup or call order. Most cases return a preset with a
 * closely matching name. Several cases return a preset whose name differs from the source, and
 * some source values share one target. All the text-effect types, four other listed types, and any
 * value the switch does not name resolve to builtInNotSupported. The method is one part of the
 * partial EnumConverters class and depends only on its argument.
 */
using System.IO.Compression;
using PresetGeometry = PresetGeometries.PresetGeometry;
namespace App.CellFormatting
{
    //======================================================================
    // 将 Aspose.Cells 的形状类型转换为预设形状类型，
    // 无对应预设形状的返回 builtInNotSupported
    //======================================================================
    internal partial class EnumConverters
    {
        /// <summary>
        /// Maps an Aspose.Cells shape type to the matching preset shape kind. The method is pure
        /// and total: each input gives exactly one PresetGeometry, with builtInNotSupported as the
        /// answer for anything that has no preset. Callers must check for builtInNotSupported
        /// before treating the result as a drawable preset.
        /// </summary>
        internal static PresetGeometry ConvertToPresetShape(Aspose.Cells.Drawing.AutoShapeType shapeType)
        {
            // Every case returns directly, so no case can fall into the next one. There is no
            // default label: any value not matched here, whether it is an enum member left out
            // below or an integer cast to AutoShapeType, skips the whole switch and reaches the
            // final return.
            switch (shapeType)
            {
                // The basic shapes in this opening run map by name, except where the two enums
                // spell things differently. For example, Oval returns ellipse and RoundedRectangle
                // returns the all-lowercase roundrect, so a search for the exact member name is
                // more reliable than guessing it from the source name.
                case Aspose.Cells.Drawing.AutoShapeType.Rectangle: return PresetGeometry.rect;
                case Aspose.Cells.Drawing.AutoShapeType.RoundedRectangle: return PresetGeometry.roundrect;
                case Aspose.Cells.Drawing.AutoShapeType.Oval: return PresetGeometry.ellipse;
                case Aspose.Cells.Drawing.AutoShapeType.Diamond: return PresetGeometry.diamond;
                case Aspose.Cells.Drawing.AutoShapeType.IsoscelesTriangle: return PresetGeometry.isoTriangle;
                case Aspose.Cells.Drawing.AutoShapeType.RightTriangle: return PresetGeometry.rtTriangle;
                case Aspose.Cells.Drawing.AutoShapeType.Parallelogram: return PresetGeometry.parallelogram;
                case Aspose.Cells.Drawing.AutoShapeType.Trapezoid: return PresetGeometry.trapezoid;
                case Aspose.Cells.Drawing.AutoShapeType.Hexagon: return PresetGeometry.hexagon;
                case Aspose.Cells.Drawing.AutoShapeType.Octagon: return PresetGeometry.octagon;
                // Cross returns the preset named plus, not a member called cross. This is one of
                // several renamed pairs in this switch.
                case Aspose.Cells.Drawing.AutoShapeType.Cross: return PresetGeometry.plus;
                case Aspose.Cells.Drawing.AutoShapeType.Star5: return PresetGeometry.star5;
                case Aspose.Cells.Drawing.AutoShapeType.RightArrow: return PresetGeometry.rightArrow;
                // Balloon is listed explicitly but gets the same builtInNotSupported that the
                // fallback after the switch would give. Deleting this case would not change the
                // result.
                case Aspose.Cells.Drawing.AutoShapeType.Balloon: return PresetGeometry.builtInNotSupported;
                // HomePlate keeps its name on the preset side (homePlate), although it sits
                // between two cases that return builtInNotSupported.
                case Aspose.Cells.Drawing.AutoShapeType.HomePlate: return PresetGeometry.homePlate;
                case Aspose.Cells.Drawing.AutoShapeType.Cube: return PresetGeometry.cube;
                // Seal is also listed only to return builtInNotSupported. The numbered explosion
                // shapes further down do map to irregularSeal1 and irregularSeal2, so a plain Seal
                // input and an Explosion input do not give the same result.
                case Aspose.Cells.Drawing.AutoShapeType.Seal: return PresetGeometry.builtInNotSupported;
                case Aspose.Cells.Drawing.AutoShapeType.Arc: return PresetGeometry.arc;
                case Aspose.Cells.Drawing.AutoShapeType.Line: return PresetGeometry.line;
                case Aspose.Cells.Drawing.AutoShapeType.Plaque: return PresetGeometry.plaque;
                case Aspose.Cells.Drawing.AutoShapeType.Can: return PresetGeometry.can;
                case Aspose.Cells.Drawing.AutoShapeType.Donut: return PresetGeometry.donut;
                // These eight text-shape labels are stacked with empty bodies, which C# allows, so
                // they all share the single return on the last label. Adding a label to the group
                // gives it builtInNotSupported too.
                case Aspose.Cells.Drawing.AutoShapeType.TextSimple:
                case Aspose.Cells.Drawing.AutoShapeType.TextOctagon:
                case Aspose.Cells.Drawing.AutoShapeType.TextHexagon:
                case Aspose.Cells.Drawing.AutoShapeType.TextCurve:
                case Aspose.Cells.Drawing.AutoShapeType.TextWave:
                case Aspose.Cells.Drawing.AutoShapeType.TextRing:
                case Aspose.Cells.Drawing.AutoShapeType.TextOnCurve:
                case Aspose.Cells.Drawing.AutoShapeType.msosptTextOnRing: return PresetGeometry.builtInNotSupported;
                // Connector presets carry a numeric suffix that the source names do not always
                // have. StraightConnector becomes straightConnector1, and the unnumbered
                // ElbowConnector fills slot 3 of the bent family, giving bentConnector2 through
                // bentConnector5 across these four cases.
                case Aspose.Cells.Drawing.AutoShapeType.StraightConnector: return PresetGeometry.straightConnector1;
                case Aspose.Cells.Drawing.AutoShapeType.BentConnector2: return PresetGeometry.bentConnector2;
                case Aspose.Cells.Drawing.AutoShapeType.ElbowConnector: return PresetGeometry.bentConnector3;
                case Aspose.Cells.Drawing.AutoShapeType.BentConnector4: return PresetGeometry.bentConnector4;
                case Aspose.Cells.Drawing.AutoShapeType.BentConnector5: return PresetGeometry.bentConnector5;
                // The curved connectors follow the same scheme as the bent ones. The unnumbered
                // CurvedConnector becomes curvedConnector3, between CurvedConnector2 and
                // CurvedConnector4, which keep their numbers.
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector2: return PresetGeometry.curvedConnector2;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector: return PresetGeometry.curvedConnector3;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector4: return PresetGeometry.curvedConnector4;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector5: return PresetGeometry.curvedConnector5;
                // In the line-callout families the source suffix runs one higher than the preset
                // suffix. Source suffixes 2, 3 and 4 become preset suffixes 1, 2 and 3. For
                // example, LineCalloutNoBorder3 returns callout2, and the same offset applies to
                // the accent-bar, border and border-plus-accent groups that follow.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder2: return PresetGeometry.callout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder3: return PresetGeometry.callout2;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder4: return PresetGeometry.callout3;
                // The accent-bar group uses the same one-lower suffix rule.
                // LineCalloutWithAccentBar4 traces to accentCallout3.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar2: return PresetGeometry.accentCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar3: return PresetGeometry.accentCallout2;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar4: return PresetGeometry.accentCallout3;
                // In the border group, LineCalloutWithBorder2 gives borderCallout1 and
                // LineCalloutWithBorder4 gives borderCallout3.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder2: return PresetGeometry.borderCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder3: return PresetGeometry.borderCallout2;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder4: return PresetGeometry.borderCallout3;
                // The combined border-and-accent group maps onto the accentBorderCallout presets
                // with the same offset. LineCalloutWithBorderAndAccentBar3 returns
                // accentBorderCallout2.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar2: return PresetGeometry.accentBorderCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar3: return PresetGeometry.accentBorderCallout2;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar4: return PresetGeometry.accentBorderCallout3;
                // The downward ribbon takes the unsuffixed preset ribbon and the upward one takes
                // ribbon2. The curved ribbons further down use the same down-then-up order with
                // ellipseRibbon and ellipseRibbon2.
                case Aspose.Cells.Drawing.AutoShapeType.DownRibbon: return PresetGeometry.ribbon;
                case Aspose.Cells.Drawing.AutoShapeType.UpRibbon: return PresetGeometry.ribbon2;
                case Aspose.Cells.Drawing.AutoShapeType.Chevron: return PresetGeometry.chevron;
                // RegularPentagon drops its qualifier and returns pentagon. The other regular
                // polygons appear under their own names here and near the end of the switch.
                case Aspose.Cells.Drawing.AutoShapeType.RegularPentagon: return PresetGeometry.pentagon;
                // NoSymbol returns the preset named noSmoking, another pair whose names do not
                // match.
                case Aspose.Cells.Drawing.AutoShapeType.NoSymbol: return PresetGeometry.noSmoking;
                case Aspose.Cells.Drawing.AutoShapeType.Star8: return PresetGeometry.star8;
                case Aspose.Cells.Drawing.AutoShapeType.Star16: return PresetGeometry.star16;
                case Aspose.Cells.Drawing.AutoShapeType.Star32: return PresetGeometry.star32;
                // The three speech-bubble callouts gain a wedge prefix on the preset side.
                // RoundedRectangularCallout shortens to wedgeRRectCallout.
                case Aspose.Cells.Drawing.AutoShapeType.RectangularCallout: return PresetGeometry.wedgeRectCallout;
                case Aspose.Cells.Drawing.AutoShapeType.RoundedRectangularCallout: return PresetGeometry.wedgeRRectCallout;
                case Aspose.Cells.Drawing.AutoShapeType.OvalCallout: return PresetGeometry.wedgeEllipseCallout;
                case Aspose.Cells.Drawing.AutoShapeType.Wave: return PresetGeometry.wave;
                case Aspose.Cells.Drawing.AutoShapeType.FoldedCorner: return PresetGeometry.foldedCorner;
                case Aspose.Cells.Drawing.AutoShapeType.LeftArrow: return PresetGeometry.leftArrow;
                case Aspose.Cells.Drawing.AutoShapeType.DownArrow: return PresetGeometry.downArrow;
                case Aspose.Cells.Drawing.AutoShapeType.UpArrow: return PresetGeometry.upArrow;
                case Aspose.Cells.Drawing.AutoShapeType.LeftRightArrow: return PresetGeometry.leftRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.UpDownArrow: return PresetGeometry.upDownArrow;
                // The explosion shapes map to the irregularSeal presets and keep their numbers.
                // Explosion1 returns irregularSeal1 and Explosion2 returns irregularSeal2.
                case Aspose.Cells.Drawing.AutoShapeType.Explosion1: return PresetGeometry.irregularSeal1;
                case Aspose.Cells.Drawing.AutoShapeType.Explosion2: return PresetGeometry.irregularSeal2;
                case Aspose.Cells.Drawing.AutoShapeType.LightningBolt: return PresetGeometry.lightningBolt;
                case Aspose.Cells.Drawing.AutoShapeType.Heart: return PresetGeometry.heart;
                // PictureFrame returns builtInNotSupported. It is a separate source value from
                // Frame and HalfFrame, which map to frame and halfFrame further down.
                case Aspose.Cells.Drawing.AutoShapeType.PictureFrame: return PresetGeometry.builtInNotSupported;
                case Aspose.Cells.Drawing.AutoShapeType.QuadArrow: return PresetGeometry.quadArrow;
                case Aspose.Cells.Drawing.AutoShapeType.LeftArrowCallout: return PresetGeometry.leftArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.RightArrowCallout: return PresetGeometry.rightArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.UpArrowCallout: return PresetGeometry.upArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.DownArrowCallout: return PresetGeometry.downArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.LeftRightArrowCallout: return PresetGeometry.leftRightArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.UpDownArrowCallout: return PresetGeometry.upDownArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.QuadArrowCallout: return PresetGeometry.quadArrowCallout;
                // The single brackets and braces here keep their side in the preset name. The
                // two-sided forms DoubleBracket and DoubleBrace are handled later and map to
                // bracketPair and bracePair.
                case Aspose.Cells.Drawing.AutoShapeType.Bevel: return PresetGeometry.bevel;
                case Aspose.Cells.Drawing.AutoShapeType.LeftBracket: return PresetGeometry.leftBracket;
                case Aspose.Cells.Drawing.AutoShapeType.RightBracket: return PresetGeometry.rightBracket;
                case Aspose.Cells.Drawing.AutoShapeType.LeftBrace: return PresetGeometry.leftBrace;
                case Aspose.Cells.Drawing.AutoShapeType.RightBrace: return PresetGeometry.rightBrace;
                case Aspose.Cells.Drawing.AutoShapeType.LeftUpArrow: return PresetGeometry.leftUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.BentUpArrow: return PresetGeometry.bentUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.BentArrow: return PresetGeometry.bentArrow;
                case Aspose.Cells.Drawing.AutoShapeType.Star24: return PresetGeometry.star24;
                // The striped and notched right arrows map to presets of the same name. BlockArc,
                // which follows, returns blockArc, not the arc preset used for Arc.
                case Aspose.Cells.Drawing.AutoShapeType.StripedRightArrow: return PresetGeometry.stripedRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.NotchedRightArrow: return PresetGeometry.notchedRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.BlockArc: return PresetGeometry.blockArc;
                case Aspose.Cells.Drawing.AutoShapeType.SmileyFace: return PresetGeometry.smileyFace;
                case Aspose.Cells.Drawing.AutoShapeType.VerticalScroll: return PresetGeometry.verticalScroll;
                case Aspose.Cells.Drawing.AutoShapeType.HorizontalScroll: return PresetGeometry.horizontalScroll;
                // UTurnArrow returns uturnArrow, where only the letter casing of the name changes.
                // CircularArrow and the four curved arrows that follow keep their names.
                case Aspose.Cells.Drawing.AutoShapeType.CircularArrow: return PresetGeometry.circularArrow;
                case Aspose.Cells.Drawing.AutoShapeType.UTurnArrow: return PresetGeometry.uturnArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedRightArrow: return PresetGeometry.curvedRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedLeftArrow: return PresetGeometry.curvedLeftArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedUpArrow: return PresetGeometry.curvedUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedDownArrow: return PresetGeometry.curvedDownArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CloudCallout: return PresetGeometry.cloudCallout;
                // CurvedDownRibbon returns ellipseRibbon and CurvedUpRibbon returns
                // ellipseRibbon2, the same down-unsuffixed, up-suffixed pattern as the straight
                // ribbons.
                case Aspose.Cells.Drawing.AutoShapeType.CurvedDownRibbon: return PresetGeometry.ellipseRibbon;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedUpRibbon: return PresetGeometry.ellipseRibbon2;
                // Most flowchart cases keep their name. The exceptions are FlowChartData,
                // FlowChartCard, FlowChartStoredData, FlowChartSequentialAccessStorage and
                // FlowChartDirectAccessStorage, which map to differently named presets.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartProcess: return PresetGeometry.flowChartProcess;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDecision: return PresetGeometry.flowChartDecision;
                // FlowChartData returns flowChartInputOutput.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartData: return PresetGeometry.flowChartInputOutput;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartPredefinedProcess: return PresetGeometry.flowChartPredefinedProcess;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartInternalStorage: return PresetGeometry.flowChartInternalStorage;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDocument: return PresetGeometry.flowChartDocument;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartMultidocument: return PresetGeometry.flowChartMultidocument;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartTerminator: return PresetGeometry.flowChartTerminator;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartPreparation: return PresetGeometry.flowChartPreparation;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartManualInput: return PresetGeometry.flowChartManualInput;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartManualOperation: return PresetGeometry.flowChartManualOperation;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartConnector: return PresetGeometry.flowChartConnector;
                // FlowChartCard returns flowChartPunchedCard, while FlowChartPunchedTape on the
                // next case keeps its own name.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartCard: return PresetGeometry.flowChartPunchedCard;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartPunchedTape: return PresetGeometry.flowChartPunchedTape;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartSummingJunction: return PresetGeometry.flowChartSummingJunction;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartOr: return PresetGeometry.flowChartOr;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartCollate: return PresetGeometry.flowChartCollate;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartSort: return PresetGeometry.flowChartSort;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartExtract: return PresetGeometry.flowChartExtract;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartMerge: return PresetGeometry.flowChartMerge;
                // FlowChartOfflineStorage returns builtInNotSupported, the same value the fallback
                // would give. It is the only flowchart source type in this switch that has no
                // preset.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartOfflineStorage: return PresetGeometry.builtInNotSupported;
                // FlowChartStoredData returns flowChartOnlineStorage.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartStoredData: return PresetGeometry.flowChartOnlineStorage;
                // FlowChartSequentialAccessStorage becomes flowChartMagneticTape. Two cases later,
                // FlowChartDirectAccessStorage becomes flowChartMagneticDrum, and
                // FlowChartMagneticDisk, between them, keeps its name.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartSequentialAccessStorage: return PresetGeometry.flowChartMagneticTape;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartMagneticDisk: return PresetGeometry.flowChartMagneticDisk;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDirectAccessStorage: return PresetGeometry.flowChartMagneticDrum;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDisplay: return PresetGeometry.flowChartDisplay;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDelay: return PresetGeometry.flowChartDelay;
                // These forty stacked text-effect labels share the single return at the end of the
                // group, just as the eight text labels earlier do. With the four other explicit
                // cases, forty-eight listed values return builtInNotSupported.
                case Aspose.Cells.Drawing.AutoShapeType.TextPlainText:
                case Aspose.Cells.Drawing.AutoShapeType.TextStop:
                case Aspose.Cells.Drawing.AutoShapeType.TextTriangle:
                case Aspose.Cells.Drawing.AutoShapeType.TextTriangleInverted:
                case Aspose.Cells.Drawing.AutoShapeType.TextChevron:
                case Aspose.Cells.Drawing.AutoShapeType.TextChevronInverted:
                case Aspose.Cells.Drawing.AutoShapeType.TextRingInside:
                case Aspose.Cells.Drawing.AutoShapeType.TextRingOutside:
                case Aspose.Cells.Drawing.AutoShapeType.TextArchUpCurve:
                case Aspose.Cells.Drawing.AutoShapeType.TextArchDownCurve:
                case Aspose.Cells.Drawing.AutoShapeType.TextCircleCurve:
                case Aspose.Cells.Drawing.AutoShapeType.TextButtonCurve:
                case Aspose.Cells.Drawing.AutoShapeType.TextArchUpPour:
                case Aspose.Cells.Drawing.AutoShapeType.TextArchDownPour:
                case Aspose.Cells.Drawing.AutoShapeType.TextCirclePour:
                case Aspose.Cells.Drawing.AutoShapeType.TextButtonPour:
                case Aspose.Cells.Drawing.AutoShapeType.TextCurveUp:
                case Aspose.Cells.Drawing.AutoShapeType.TextCurveDown:
                case Aspose.Cells.Drawing.AutoShapeType.TextCascadeUp:
                case Aspose.Cells.Drawing.AutoShapeType.TextCascadeDown:
                case Aspose.Cells.Drawing.AutoShapeType.TextWave1:
                case Aspose.Cells.Drawing.AutoShapeType.TextWave2:
                case Aspose.Cells.Drawing.AutoShapeType.TextWave3:
                case Aspose.Cells.Drawing.AutoShapeType.TextWave4:
                case Aspose.Cells.Drawing.AutoShapeType.TextInflate:
                case Aspose.Cells.Drawing.AutoShapeType.TextDeflate:
                case Aspose.Cells.Drawing.AutoShapeType.TextInflateBottom:
                case Aspose.Cells.Drawing.AutoShapeType.TextDeflateBottom:
                case Aspose.Cells.Drawing.AutoShapeType.TextInflateTop:
                case Aspose.Cells.Drawing.AutoShapeType.TextDeflateTop:
                case Aspose.Cells.Drawing.AutoShapeType.TextDeflateInflate:
                case Aspose.Cells.Drawing.AutoShapeType.TextDeflateInflateDeflate:
                case Aspose.Cells.Drawing.AutoShapeType.TextFadeRight:
                case Aspose.Cells.Drawing.AutoShapeType.TextFadeLeft:
                case Aspose.Cells.Drawing.AutoShapeType.TextFadeUp:
                case Aspose.Cells.Drawing.AutoShapeType.TextFadeDown:
                case Aspose.Cells.Drawing.AutoShapeType.TextSlantUp:
                case Aspose.Cells.Drawing.AutoShapeType.TextSlantDown:
                case Aspose.Cells.Drawing.AutoShapeType.TextCanUp:
                case Aspose.Cells.Drawing.AutoShapeType.TextCanDown:
                    return PresetGeometry.builtInNotSupported;
                // These two flowchart values come after the text-effect block but map by name like
                // the earlier flowchart cases.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartAlternateProcess: return PresetGeometry.flowChartAlternateProcess;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartOffpageConnector: return PresetGeometry.flowChartOffpageConnector;
                // The unnumbered-style source values ending in 1 reuse the targets already given
                // to the suffix-2 values. LineCalloutNoBorder1 and LineCalloutNoBorder2 both
                // return callout1, so the result alone cannot tell which source type produced it.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder1: return PresetGeometry.callout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar1: return PresetGeometry.callout1;
                // LineCalloutWithBorder1 returns borderCallout1, the same value that
                // LineCalloutWithBorder2 returns.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder1: return PresetGeometry.borderCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar1: return PresetGeometry.borderCallout1;
                // From here to the end the source names line up closely with the preset names. The
                // exceptions are the paired brackets, L_Shape and DiagonalStripe.
                case Aspose.Cells.Drawing.AutoShapeType.LeftRightUpArrow: return PresetGeometry.leftRightUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.Sun: return PresetGeometry.sun;
                case Aspose.Cells.Drawing.AutoShapeType.Moon: return PresetGeometry.moon;
                // DoubleBracket returns bracketPair and DoubleBrace returns bracePair.
                case Aspose.Cells.Drawing.AutoShapeType.DoubleBracket: return PresetGeometry.bracketPair;
                case Aspose.Cells.Drawing.AutoShapeType.DoubleBrace: return PresetGeometry.bracePair;
                case Aspose.Cells.Drawing.AutoShapeType.Star4: return PresetGeometry.star4;
                case Aspose.Cells.Drawing.AutoShapeType.DoubleWave: return PresetGeometry.doubleWave;
                // Heptagon, Decagon and Dodecagon map by name. With hexagon, octagon and pentagon
                // earlier, each polygon listed in this switch has a preset.
                case Aspose.Cells.Drawing.AutoShapeType.Heptagon:
                    return PresetGeometry.heptagon;
                case Aspose.Cells.Drawing.AutoShapeType.Decagon:
                    return PresetGeometry.decagon;
                case Aspose.Cells.Drawing.AutoShapeType.Dodecagon:
                    return PresetGeometry.dodecagon;
                // The star cases keep their point count. Star4, Star5, Star6, Star7, Star8,
                // Star10, Star12, Star16, Star24 and Star32 each return the star preset with the
                // same number.
                case Aspose.Cells.Drawing.AutoShapeType.Star6:
                    return PresetGeometry.star6;
                case Aspose.Cells.Drawing.AutoShapeType.Star7:
                    return PresetGeometry.star7;
                case Aspose.Cells.Drawing.AutoShapeType.Star10:
                    return PresetGeometry.star10;
                case Aspose.Cells.Drawing.AutoShapeType.Star12:
                    return PresetGeometry.star12;
                // Corner-rectangle names compress on the preset side: Single becomes 1, SameSide
                // becomes 2Same, and Diagonal becomes 2Diag. For example,
                // RoundDiagonalCornerRectangle returns round2DiagRect.
                case Aspose.Cells.Drawing.AutoShapeType.RoundSingleCornerRectangle:
                    return PresetGeometry.round1Rect;
                case Aspose.Cells.Drawing.AutoShapeType.RoundSameSideCornerRectangle:
                    return PresetGeometry.round2SameRect;
                case Aspose.Cells.Drawing.AutoShapeType.RoundDiagonalCornerRectangle:
                    return PresetGeometry.round2DiagRect;
                // SnipRoundSingleCornerRectangle returns snipRoundRect with no digit, unlike the
                // three snip-only variants after it, which follow the 1, 2Same and 2Diag pattern.
                case Aspose.Cells.Drawing.AutoShapeType.SnipRoundSingleCornerRectangle:
                    return PresetGeometry.snipRoundRect;
                case Aspose.Cells.Drawing.AutoShapeType.SnipSingleCornerRectangle:
                    return PresetGeometry.snip1Rect;
                case Aspose.Cells.Drawing.AutoShapeType.SnipSameSideCornerRectangle:
                    return PresetGeometry.snip2SameRect;
                case Aspose.Cells.Drawing.AutoShapeType.SnipDiagonalCornerRectangle:
                    return PresetGeometry.snip2DiagRect;
                case Aspose.Cells.Drawing.AutoShapeType.Teardrop:
                    return PresetGeometry.teardrop;
                case Aspose.Cells.Drawing.AutoShapeType.Pie:
                    return PresetGeometry.pie;
                case Aspose.Cells.Drawing.AutoShapeType.Frame:
                    return PresetGeometry.frame;
                case Aspose.Cells.Drawing.AutoShapeType.HalfFrame:
                    return PresetGeometry.halfFrame;
                // L_Shape returns the preset named corner.
                case Aspose.Cells.Drawing.AutoShapeType.L_Shape:
                    return PresetGeometry.corner;
                // DiagonalStripe shortens to diagStripe.
                case Aspose.Cells.Drawing.AutoShapeType.DiagonalStripe:
                    return PresetGeometry.diagStripe;
                case Aspose.Cells.Drawing.AutoShapeType.Chord:
                    return PresetGeometry.chord;
                case Aspose.Cells.Drawing.AutoShapeType.Cloud:
                    return PresetGeometry.cloud;
                // The six math-symbol shapes map by name. MathPlus returns mathPlus, which is a
                // different preset from the plus that Cross returns.
                case Aspose.Cells.Drawing.AutoShapeType.MathPlus:
                    return PresetGeometry.mathPlus;
                case Aspose.Cells.Drawing.AutoShapeType.MathMinus:
                    return PresetGeometry.mathMinus;
                case Aspose.Cells.Drawing.AutoShapeType.MathMultiply:
                    return PresetGeometry.mathMultiply;
                case Aspose.Cells.Drawing.AutoShapeType.MathDivide:
                    return PresetGeometry.mathDivide;
                case Aspose.Cells.Drawing.AutoShapeType.MathEqual:
                    return PresetGeometry.mathEqual;
                case Aspose.Cells.Drawing.AutoShapeType.MathNotEqual:
                    return PresetGeometry.mathNotEqual;
            }
            // This return handles every value the switch did not match, so an AutoShapeType member
            // added later, or any undefined integer value, compiles without a warning and yields
            // builtInNotSupported. A new mapping takes effect only once a case for it is added
            // above.
            return PresetGeometry.builtInNotSupported;
        }
    }
}
