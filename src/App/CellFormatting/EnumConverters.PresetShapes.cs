using System.IO.Compression;
using MessageKind = Results.MessageKind;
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
        /// and total: each input gives exactly one MessageKind, with builtInNotSupported as the
        /// answer for anything that has no preset. Callers must check for builtInNotSupported
        /// before treating the result as a drawable preset.
        /// </summary>
        internal static MessageKind ConvertToPresetShape(Aspose.Cells.Drawing.AutoShapeType shapeType)
        {
            // Every case here returns straight away, so the order of the cases does not change the
            // result. C# rejects duplicate case labels at compile time, which means adding a shape
            // type that is already listed will not build. The names on the two sides often differ,
            // so match each pair by meaning and not by spelling.
            switch (shapeType)
            {
                case Aspose.Cells.Drawing.AutoShapeType.Rectangle: return MessageKind.rect;
                case Aspose.Cells.Drawing.AutoShapeType.RoundedRectangle: return MessageKind.roundrect;
                case Aspose.Cells.Drawing.AutoShapeType.Oval: return MessageKind.ellipse;
                case Aspose.Cells.Drawing.AutoShapeType.Diamond: return MessageKind.diamond;
                case Aspose.Cells.Drawing.AutoShapeType.IsoscelesTriangle: return MessageKind.isoTriangle;
                case Aspose.Cells.Drawing.AutoShapeType.RightTriangle: return MessageKind.rtTriangle;
                case Aspose.Cells.Drawing.AutoShapeType.Parallelogram: return MessageKind.parallelogram;
                case Aspose.Cells.Drawing.AutoShapeType.Trapezoid: return MessageKind.trapezoid;
                case Aspose.Cells.Drawing.AutoShapeType.Hexagon: return MessageKind.hexagon;
                case Aspose.Cells.Drawing.AutoShapeType.Octagon: return MessageKind.octagon;
                case Aspose.Cells.Drawing.AutoShapeType.Cross: return MessageKind.plus;
                case Aspose.Cells.Drawing.AutoShapeType.Star5: return MessageKind.star5;
                case Aspose.Cells.Drawing.AutoShapeType.RightArrow: return MessageKind.rightArrow;
                // Balloon has no preset counterpart in this table. It is reported as unsupported
                // and not mapped to a callout, so nothing gets a shape it does not really match.
                case Aspose.Cells.Drawing.AutoShapeType.Balloon: return MessageKind.builtInNotSupported;
                case Aspose.Cells.Drawing.AutoShapeType.HomePlate: return MessageKind.homePlate;
                case Aspose.Cells.Drawing.AutoShapeType.Cube: return MessageKind.cube;
                // Seal is reported as unsupported. The explosion shapes further down go to
                // irregularSeal1 and irregularSeal2, so this value must not be folded into those.
                case Aspose.Cells.Drawing.AutoShapeType.Seal: return MessageKind.builtInNotSupported;
                case Aspose.Cells.Drawing.AutoShapeType.Arc: return MessageKind.arc;
                case Aspose.Cells.Drawing.AutoShapeType.Line: return MessageKind.line;
                case Aspose.Cells.Drawing.AutoShapeType.Plaque: return MessageKind.plaque;
                case Aspose.Cells.Drawing.AutoShapeType.Can: return MessageKind.can;
                case Aspose.Cells.Drawing.AutoShapeType.Donut: return MessageKind.donut;
                // This group of text-effect shapes describes how text is warped, not a geometric
                // outline, so every one of them is reported as unsupported.
                case Aspose.Cells.Drawing.AutoShapeType.TextSimple:
                case Aspose.Cells.Drawing.AutoShapeType.TextOctagon:
                case Aspose.Cells.Drawing.AutoShapeType.TextHexagon:
                case Aspose.Cells.Drawing.AutoShapeType.TextCurve:
                case Aspose.Cells.Drawing.AutoShapeType.TextWave:
                case Aspose.Cells.Drawing.AutoShapeType.TextRing:
                case Aspose.Cells.Drawing.AutoShapeType.TextOnCurve:
                case Aspose.Cells.Drawing.AutoShapeType.msosptTextOnRing: return MessageKind.builtInNotSupported;
                // Connector numbering here is off by one from the numbered ones. StraightConnector
                // goes to straightConnector1, and the unnumbered ElbowConnector and
                // CurvedConnector stand in the 3 slot (bentConnector3 and curvedConnector3). The
                // numbered 2, 4 and 5 variants keep their own number.
                case Aspose.Cells.Drawing.AutoShapeType.StraightConnector: return MessageKind.straightConnector1;
                case Aspose.Cells.Drawing.AutoShapeType.BentConnector2: return MessageKind.bentConnector2;
                case Aspose.Cells.Drawing.AutoShapeType.ElbowConnector: return MessageKind.bentConnector3;
                case Aspose.Cells.Drawing.AutoShapeType.BentConnector4: return MessageKind.bentConnector4;
                case Aspose.Cells.Drawing.AutoShapeType.BentConnector5: return MessageKind.bentConnector5;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector2: return MessageKind.curvedConnector2;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector: return MessageKind.curvedConnector3;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector4: return MessageKind.curvedConnector4;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedConnector5: return MessageKind.curvedConnector5;
                // On this side the callout suffixes are shifted down by one: NoBorder2 gives
                // callout1, NoBorder3 gives callout2 and NoBorder4 gives callout3. The same shift
                // holds for the accent-bar, border and border-plus-accent-bar families below. The
                // 1 variants are handled separately further down.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder2: return MessageKind.callout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder3: return MessageKind.callout2;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder4: return MessageKind.callout3;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar2: return MessageKind.accentCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar3: return MessageKind.accentCallout2;
                // Every value this switch does not name falls through to the final return and gets
                // builtInNotSupported, so a new or unlisted shape type never throws here; it just
                // loses its geometry on export.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar4: return MessageKind.accentCallout3;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder2: return MessageKind.borderCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder3: return MessageKind.borderCallout2;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder4: return MessageKind.borderCallout3;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar2: return MessageKind.accentBorderCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar3: return MessageKind.accentBorderCallout2;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar4: return MessageKind.accentBorderCallout3;
                // Down and up are told apart only by the suffix: DownRibbon gives ribbon and
                // UpRibbon gives ribbon2. The curved ribbons below follow the same rule with
                // ellipseRibbon and ellipseRibbon2.
                case Aspose.Cells.Drawing.AutoShapeType.DownRibbon: return MessageKind.ribbon;
                case Aspose.Cells.Drawing.AutoShapeType.UpRibbon: return MessageKind.ribbon2;
                case Aspose.Cells.Drawing.AutoShapeType.Chevron: return MessageKind.chevron;
                case Aspose.Cells.Drawing.AutoShapeType.RegularPentagon: return MessageKind.pentagon;
                // NoSymbol goes to noSmoking, the preset that has the same circle-and-slash
                // outline.
                case Aspose.Cells.Drawing.AutoShapeType.NoSymbol: return MessageKind.noSmoking;
                case Aspose.Cells.Drawing.AutoShapeType.Star8: return MessageKind.star8;
                case Aspose.Cells.Drawing.AutoShapeType.Star16: return MessageKind.star16;
                case Aspose.Cells.Drawing.AutoShapeType.Star32: return MessageKind.star32;
                // The speech-bubble callouts go to the wedge presets. The rounded rectangle
                // becomes wedgeRRectCallout, not wedgeRoundRectCallout.
                case Aspose.Cells.Drawing.AutoShapeType.RectangularCallout: return MessageKind.wedgeRectCallout;
                case Aspose.Cells.Drawing.AutoShapeType.RoundedRectangularCallout: return MessageKind.wedgeRRectCallout;
                case Aspose.Cells.Drawing.AutoShapeType.OvalCallout: return MessageKind.wedgeEllipseCallout;
                case Aspose.Cells.Drawing.AutoShapeType.Wave: return MessageKind.wave;
                case Aspose.Cells.Drawing.AutoShapeType.FoldedCorner: return MessageKind.foldedCorner;
                case Aspose.Cells.Drawing.AutoShapeType.LeftArrow: return MessageKind.leftArrow;
                case Aspose.Cells.Drawing.AutoShapeType.DownArrow: return MessageKind.downArrow;
                case Aspose.Cells.Drawing.AutoShapeType.UpArrow: return MessageKind.upArrow;
                case Aspose.Cells.Drawing.AutoShapeType.LeftRightArrow: return MessageKind.leftRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.UpDownArrow: return MessageKind.upDownArrow;
                // Explosion1 and Explosion2 go to the irregularSeal presets in the same order.
                case Aspose.Cells.Drawing.AutoShapeType.Explosion1: return MessageKind.irregularSeal1;
                case Aspose.Cells.Drawing.AutoShapeType.Explosion2: return MessageKind.irregularSeal2;
                case Aspose.Cells.Drawing.AutoShapeType.LightningBolt: return MessageKind.lightningBolt;
                case Aspose.Cells.Drawing.AutoShapeType.Heart: return MessageKind.heart;
                // PictureFrame has no preset counterpart here, so it is reported as unsupported.
                case Aspose.Cells.Drawing.AutoShapeType.PictureFrame: return MessageKind.builtInNotSupported;
                case Aspose.Cells.Drawing.AutoShapeType.QuadArrow: return MessageKind.quadArrow;
                case Aspose.Cells.Drawing.AutoShapeType.LeftArrowCallout: return MessageKind.leftArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.RightArrowCallout: return MessageKind.rightArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.UpArrowCallout: return MessageKind.upArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.DownArrowCallout: return MessageKind.downArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.LeftRightArrowCallout: return MessageKind.leftRightArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.UpDownArrowCallout: return MessageKind.upDownArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.QuadArrowCallout: return MessageKind.quadArrowCallout;
                case Aspose.Cells.Drawing.AutoShapeType.Bevel: return MessageKind.bevel;
                case Aspose.Cells.Drawing.AutoShapeType.LeftBracket: return MessageKind.leftBracket;
                case Aspose.Cells.Drawing.AutoShapeType.RightBracket: return MessageKind.rightBracket;
                case Aspose.Cells.Drawing.AutoShapeType.LeftBrace: return MessageKind.leftBrace;
                case Aspose.Cells.Drawing.AutoShapeType.RightBrace: return MessageKind.rightBrace;
                case Aspose.Cells.Drawing.AutoShapeType.LeftUpArrow: return MessageKind.leftUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.BentUpArrow: return MessageKind.bentUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.BentArrow: return MessageKind.bentArrow;
                case Aspose.Cells.Drawing.AutoShapeType.Star24: return MessageKind.star24;
                case Aspose.Cells.Drawing.AutoShapeType.StripedRightArrow: return MessageKind.stripedRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.NotchedRightArrow: return MessageKind.notchedRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.BlockArc: return MessageKind.blockArc;
                case Aspose.Cells.Drawing.AutoShapeType.SmileyFace: return MessageKind.smileyFace;
                case Aspose.Cells.Drawing.AutoShapeType.VerticalScroll: return MessageKind.verticalScroll;
                case Aspose.Cells.Drawing.AutoShapeType.HorizontalScroll: return MessageKind.horizontalScroll;
                case Aspose.Cells.Drawing.AutoShapeType.CircularArrow: return MessageKind.circularArrow;
                case Aspose.Cells.Drawing.AutoShapeType.UTurnArrow: return MessageKind.uturnArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedRightArrow: return MessageKind.curvedRightArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedLeftArrow: return MessageKind.curvedLeftArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedUpArrow: return MessageKind.curvedUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedDownArrow: return MessageKind.curvedDownArrow;
                case Aspose.Cells.Drawing.AutoShapeType.CloudCallout: return MessageKind.cloudCallout;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedDownRibbon: return MessageKind.ellipseRibbon;
                case Aspose.Cells.Drawing.AutoShapeType.CurvedUpRibbon: return MessageKind.ellipseRibbon2;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartProcess: return MessageKind.flowChartProcess;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDecision: return MessageKind.flowChartDecision;
                // Several flowchart names differ between the two sides. Data gives InputOutput,
                // Card gives PunchedCard, StoredData gives OnlineStorage, SequentialAccessStorage
                // gives MagneticTape and DirectAccessStorage gives MagneticDrum.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartData: return MessageKind.flowChartInputOutput;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartPredefinedProcess: return MessageKind.flowChartPredefinedProcess;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartInternalStorage: return MessageKind.flowChartInternalStorage;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDocument: return MessageKind.flowChartDocument;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartMultidocument: return MessageKind.flowChartMultidocument;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartTerminator: return MessageKind.flowChartTerminator;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartPreparation: return MessageKind.flowChartPreparation;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartManualInput: return MessageKind.flowChartManualInput;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartManualOperation: return MessageKind.flowChartManualOperation;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartConnector: return MessageKind.flowChartConnector;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartCard: return MessageKind.flowChartPunchedCard;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartPunchedTape: return MessageKind.flowChartPunchedTape;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartSummingJunction: return MessageKind.flowChartSummingJunction;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartOr: return MessageKind.flowChartOr;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartCollate: return MessageKind.flowChartCollate;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartSort: return MessageKind.flowChartSort;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartExtract: return MessageKind.flowChartExtract;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartMerge: return MessageKind.flowChartMerge;
                // FlowChartOffflineStorage is reported as unsupported, even though the storage
                // shapes around it are mapped.
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartOfflineStorage: return MessageKind.builtInNotSupported;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartStoredData: return MessageKind.flowChartOnlineStorage;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartSequentialAccessStorage: return MessageKind.flowChartMagneticTape;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartMagneticDisk: return MessageKind.flowChartMagneticDisk;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDirectAccessStorage: return MessageKind.flowChartMagneticDrum;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDisplay: return MessageKind.flowChartDisplay;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartDelay: return MessageKind.flowChartDelay;
                // This second group of text-effect shapes is also reported as unsupported, the
                // same as the earlier text group.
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
                    return MessageKind.builtInNotSupported;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartAlternateProcess: return MessageKind.flowChartAlternateProcess;
                case Aspose.Cells.Drawing.AutoShapeType.FlowChartOffpageConnector: return MessageKind.flowChartOffpageConnector;
                // The 1 variants do not keep their own family. Both NoBorder1 and WithAccentBar1
                // give callout1, and both WithBorder1 and WithBorderAndAccentBar1 give
                // borderCallout1. This means accentCallout1 and accentBorderCallout1 come back
                // both from here and from the 2 variants above, so the result cannot be turned
                // back into a unique shape type.
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutNoBorder1: return MessageKind.callout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithAccentBar1: return MessageKind.callout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorder1: return MessageKind.borderCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LineCalloutWithBorderAndAccentBar1: return MessageKind.borderCallout1;
                case Aspose.Cells.Drawing.AutoShapeType.LeftRightUpArrow: return MessageKind.leftRightUpArrow;
                case Aspose.Cells.Drawing.AutoShapeType.Sun: return MessageKind.sun;
                case Aspose.Cells.Drawing.AutoShapeType.Moon: return MessageKind.moon;
                // The double bracket and double brace become the paired presets bracketPair and
                // bracePair.
                case Aspose.Cells.Drawing.AutoShapeType.DoubleBracket: return MessageKind.bracketPair;
                case Aspose.Cells.Drawing.AutoShapeType.DoubleBrace: return MessageKind.bracePair;
                case Aspose.Cells.Drawing.AutoShapeType.Star4: return MessageKind.star4;
                case Aspose.Cells.Drawing.AutoShapeType.DoubleWave: return MessageKind.doubleWave;
                case Aspose.Cells.Drawing.AutoShapeType.Heptagon:
                    return MessageKind.heptagon;
                case Aspose.Cells.Drawing.AutoShapeType.Decagon:
                    return MessageKind.decagon;
                case Aspose.Cells.Drawing.AutoShapeType.Dodecagon:
                    return MessageKind.dodecagon;
                case Aspose.Cells.Drawing.AutoShapeType.Star6:
                    return MessageKind.star6;
                case Aspose.Cells.Drawing.AutoShapeType.Star7:
                    return MessageKind.star7;
                case Aspose.Cells.Drawing.AutoShapeType.Star10:
                    return MessageKind.star10;
                case Aspose.Cells.Drawing.AutoShapeType.Star12:
                    return MessageKind.star12;
                case Aspose.Cells.Drawing.AutoShapeType.RoundSingleCornerRectangle:
                    return MessageKind.round1Rect;
                case Aspose.Cells.Drawing.AutoShapeType.RoundSameSideCornerRectangle:
                    return MessageKind.round2SameRect;
                case Aspose.Cells.Drawing.AutoShapeType.RoundDiagonalCornerRectangle:
                    return MessageKind.round2DiagRect;
                case Aspose.Cells.Drawing.AutoShapeType.SnipRoundSingleCornerRectangle:
                    return MessageKind.snipRoundRect;
                case Aspose.Cells.Drawing.AutoShapeType.SnipSingleCornerRectangle:
                    return MessageKind.snip1Rect;
                case Aspose.Cells.Drawing.AutoShapeType.SnipSameSideCornerRectangle:
                    return MessageKind.snip2SameRect;
                case Aspose.Cells.Drawing.AutoShapeType.SnipDiagonalCornerRectangle:
                    return MessageKind.snip2DiagRect;
                case Aspose.Cells.Drawing.AutoShapeType.Teardrop:
                    return MessageKind.teardrop;
                case Aspose.Cells.Drawing.AutoShapeType.Pie:
                    return MessageKind.pie;
                case Aspose.Cells.Drawing.AutoShapeType.Frame:
                    return MessageKind.frame;
                case Aspose.Cells.Drawing.AutoShapeType.HalfFrame:
                    return MessageKind.halfFrame;
                // L_Shape goes to the preset named corner.
                case Aspose.Cells.Drawing.AutoShapeType.L_Shape:
                    return MessageKind.corner;
                case Aspose.Cells.Drawing.AutoShapeType.DiagonalStripe:
                    return MessageKind.diagStripe;
                case Aspose.Cells.Drawing.AutoShapeType.Chord:
                    return MessageKind.chord;
                case Aspose.Cells.Drawing.AutoShapeType.Cloud:
                    return MessageKind.cloud;
                case Aspose.Cells.Drawing.AutoShapeType.MathPlus:
                    return MessageKind.mathPlus;
                case Aspose.Cells.Drawing.AutoShapeType.MathMinus:
                    return MessageKind.mathMinus;
                case Aspose.Cells.Drawing.AutoShapeType.MathMultiply:
                    return MessageKind.mathMultiply;
                case Aspose.Cells.Drawing.AutoShapeType.MathDivide:
                    return MessageKind.mathDivide;
                case Aspose.Cells.Drawing.AutoShapeType.MathEqual:
                    return MessageKind.mathEqual;
                case Aspose.Cells.Drawing.AutoShapeType.MathNotEqual:
                    return MessageKind.mathNotEqual;
            }
            return MessageKind.builtInNotSupported;
        }
    }
}
