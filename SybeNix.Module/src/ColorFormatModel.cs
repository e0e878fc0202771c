/*
 * Bundles a colour format with its colour kind and the ShapeModel it belongs to. The two interop
 * constructors wrap a PowerPoint or an Office core ColorFormat in a new ColorFormat and then chain
 * to the main constructor, so all three paths fill the same fields. Those fields are set only in
 * the constructors, and the class exposes them read-only.
 */
using SybeNix.Module.Enum;
using SybeNix.Module.Format;

namespace SybeNix.Module
{
    public class ColorFormatModel
    {
        private ColorFormat colorFormat;
        private ColorKindEnum clrKind;
        private ShapeModel shapeModel;

        public ColorFormatModel(ColorFormat value, ColorKindEnum kind, ShapeModel shape)
        {
            colorFormat = value;
            clrKind = kind;
            shapeModel = shape;
        }

        public ColorFormatModel(Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat, ColorKindEnum kind, ShapeModel shape)
            : this(new ColorFormat(colorFormat), kind, shape)
        {
        }

        public ColorFormatModel(Microsoft.Office.Core.ColorFormat colorFormat, ColorKindEnum kind, ShapeModel shape)
            : this(new ColorFormat(colorFormat), kind, shape)
        {
        }

        internal ColorKindEnum ClrKind
        {
            get
            {
                return clrKind;
            }
        }

        internal ShapeModel ShapeModel
        {
            get
            {
                return shapeModel;
            }
        }
        internal ColorFormat ColorFormat
        {
            get
            {
                return colorFormat;
            }
        }
    }
}
