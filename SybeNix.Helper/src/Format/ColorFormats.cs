/*
 * Collects the colours a PowerPoint shape shows as ColorFormatModel entries, each tagged as Fill,
 * Line or Text and tied to the given ShapeModel. The shape overloads wrap the shape's fill and
 * line in the module's FillFormat and LineFormat wrappers and pass them to FillsColor and
 * LinesColor, so fill colours come before line colours. The text-frame overloads read font colour
 * from either a PowerPoint TextFrame or an Office TextFrame2, and give one entry per character
 * when the range has mixed colours. Every method is a lazy iterator, so no COM property is read
 * until the caller enumerates the result.
 */
using Microsoft.Office.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using FillFormat = Microsoft.Office.Interop.PowerPoint.FillFormat;
using LineFormat = Microsoft.Office.Interop.PowerPoint.LineFormat;
using TextFrame = Microsoft.Office.Interop.PowerPoint.TextFrame;
using TextFrame2 = Microsoft.Office.Core.TextFrame2;

namespace SybeNix.Helper.Format
{
    internal class ColorFormats
    {
        /// <summary>
        /// Overload for an Office Core shape. The wrappers are built only when enumeration reaches
        /// them, so each new enumeration reads Fill and Line again.
        /// </summary>
        internal static IEnumerable<SybeNix.Module.ColorFormatModel> GetColorFormatsFromShape(Microsoft.Office.Core.Shape instance, SybeNix.Module.ShapeModel shape)
        {
            foreach (var colorFormat in FillsColor(new SybeNix.Module.Format.FillFormat(instance.Fill), shape))
            {
                yield return colorFormat;
            }
            foreach (var colorFormat in LinesColor(new SybeNix.Module.Format.LineFormat(instance.Line), shape))
            {
                yield return colorFormat;
            }
        }

        /// <summary>
        /// Same sequence as the Core overload, for a PowerPoint interop shape: fill entries first,
        /// then at most one line entry.
        /// </summary>
        internal static IEnumerable<SybeNix.Module.ColorFormatModel> GetColorFormatsFromShape(Microsoft.Office.Interop.PowerPoint.Shape instance, SybeNix.Module.ShapeModel shape)
        {
            foreach (var colorFormat in FillsColor(new SybeNix.Module.Format.FillFormat(instance.Fill), shape))
            {
                yield return colorFormat;
            }
            foreach (var colorFormat in LinesColor(new SybeNix.Module.Format.LineFormat(instance.Line), shape))
            {
                yield return colorFormat;
            }
        }

        /// <summary>
        /// A frame without text yields nothing. A single font colour gives one Text entry, while a
        /// mixed colour gives one entry per character, so a five-character run in two colours
        /// yields five entries, repeats included.
        /// </summary>
        internal static IEnumerable<SybeNix.Module.ColorFormatModel> GetColorFormatsFromTextFrame(TextFrame textFrame, SybeNix.Module.ShapeModel shape)
        {
            if (textFrame.HasText != MsoTriState.msoTrue) yield break;
            var textRange = textFrame.TextRange;

            if (textFrame.TextRange.Font.Color.Type == MsoColorType.msoColorTypeMixed)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.TextRange character in textRange.Characters().OfType<Microsoft.Office.Interop.PowerPoint.TextRange>())
                {
                    yield return new SybeNix.Module.ColorFormatModel(new SybeNix.Module.Format.ColorFormat(character.Font.Color), Module.Enum.ColorKindEnum.Text, shape);
                }
            }
            else
            {
                yield return new SybeNix.Module.ColorFormatModel(new SybeNix.Module.Format.ColorFormat(textRange.Font.Color), Module.Enum.ColorKindEnum.Text, shape);
            }
        }

        /// <summary>
        /// Works like the PowerPoint TextFrame overload but tests Font.Fill for mixed. Each entry
        /// is the ForeColor of the FillFormat wrapper, and it is reported whatever the character's
        /// own fill type is.
        /// </summary>
        internal static IEnumerable<SybeNix.Module.ColorFormatModel> GetColorFormatsFromTextFrame(TextFrame2 textFrame, SybeNix.Module.ShapeModel shape)
        {
            if (textFrame.HasText != MsoTriState.msoTrue) yield break;
            var textRange = textFrame.TextRange;

            // 这里有些特殊，默认为Font.Fill，而Interop.PowerPoint.TextRange默认为Font.Color
            if (textRange.Font.Fill.Type == MsoFillType.msoFillMixed)
            {
                foreach (Microsoft.Office.Core.TextRange2 character in textRange.get_Characters(-1, -1).OfType<Microsoft.Office.Core.TextRange2>())
                {
                    var fillFormat = character.Font.Fill;

                    yield return new SybeNix.Module.ColorFormatModel(new SybeNix.Module.Format.FillFormat(fillFormat).ForeColor, Module.Enum.ColorKindEnum.Text, shape);
                }
            }
            else
            {
                var fillFormat = textRange.Font.Fill;

                yield return new SybeNix.Module.ColorFormatModel(new SybeNix.Module.Format.FillFormat(fillFormat).ForeColor, Module.Enum.ColorKindEnum.Text, shape);
            }
        }

        /// <summary>
        /// An invisible fill yields nothing. Solid and patterned fills give one Fill entry from
        /// ForeColor, so a pattern's back colour is not reported. A gradient gives one entry per
        /// stop. Picture, textured, background, mixed and any other type give none.
        /// </summary>
        internal static IEnumerable<SybeNix.Module.ColorFormatModel> FillsColor(SybeNix.Module.Format.FillFormat fillFormat, SybeNix.Module.ShapeModel shapeModel)
        {
            if (fillFormat.Visible != MsoTriState.msoTrue)
            {
                yield break;
            }

            switch (fillFormat.Type)
            {
                case MsoFillType.msoFillSolid:
                    yield return new SybeNix.Module.ColorFormatModel(fillFormat.ForeColor, Module.Enum.ColorKindEnum.Fill, shapeModel);
                    break;
                case MsoFillType.msoFillPicture:
                    break;
                case MsoFillType.msoFillPatterned:
                    yield return new SybeNix.Module.ColorFormatModel(fillFormat.ForeColor, Module.Enum.ColorKindEnum.Fill, shapeModel);
                    break;
                case MsoFillType.msoFillGradient:
                    {
                        foreach (GradientStop gradientStop in fillFormat.GradientStops.OfType<GradientStop>())
                        {
                            // Each stop keeps its own colour but takes fTransparency and nGradient
                            // from the fill's ForeColor, so a three-stop gradient yields three
                            // entries that share those two values.
                            yield return new SybeNix.Module.ColorFormatModel(new SybeNix.Module.Format.ColorFormat(gradientStop.Color, fillFormat.ForeColor.fTransparency, fillFormat.ForeColor.nGradient), Module.Enum.ColorKindEnum.Fill, shapeModel);
                        }
                        break;
                    }
                case MsoFillType.msoFillTextured:
                    break;
                case MsoFillType.msoFillBackground:
                    break;
                case MsoFillType.msoFillMixed:
                    break;
                default:
                    break;
            }
        }

        internal static IEnumerable<SybeNix.Module.ColorFormatModel> LinesColor(SybeNix.Module.Format.LineFormat lineFormat, SybeNix.Module.ShapeModel shapeModel)
        {
            if (lineFormat.Visible != MsoTriState.msoTrue)
            {
                yield break;
            }

            // A mixed fore colour has no single value, so the line then gives no entry. Each
            // visible line therefore adds zero or one Line entry.
            if (lineFormat.ForeColor.Type != MsoColorType.msoColorTypeMixed)
            {
                yield return new SybeNix.Module.ColorFormatModel(lineFormat.ForeColor, Module.Enum.ColorKindEnum.Line, shapeModel);
            }
        }
    }
}
