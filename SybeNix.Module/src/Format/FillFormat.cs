/*
 * Snapshots a shape fill from either the PowerPoint interop or the Office core FillFormat. The
 * back and fore colors become ColorFormat snapshots, and each carries the fill's transparency and
 * gradient style. Visibility and fill type are copied, and the gradient stops object is kept. Both
 * constructors end in the same state; the core one assigns the two extra fields after construction
 * instead of passing them in.
 */
using System;
using Microsoft.Office.Core;
namespace SybeNix.Module.Format
{
    class FillFormat
    {
        internal FillFormat(Microsoft.Office.Interop.PowerPoint.FillFormat fillFormat)
        {
            // Both colors get the same transparency and gradient style, since these belong to the
            // fill rather than to either color.
            _BackColor = new ColorFormat(fillFormat.BackColor,fillFormat.Transparency, (int)fillFormat.GradientStyle);
            _ForeColor = new ColorFormat(fillFormat.ForeColor, fillFormat.Transparency, (int)fillFormat.GradientStyle);
            // Only the GradientStops reference is kept; its stops are not read into values.
            _gradientStops = fillFormat.GradientStops;
            TriState = fillFormat.Visible;
            _msoFillType = fillFormat.Type;
        }

        internal FillFormat(Microsoft.Office.Core.FillFormat fillFormat)
        {
            _BackColor = new ColorFormat(fillFormat.BackColor);
            // The core path uses the single-argument constructor, so the fill values are written
            // into the internal fields afterwards.
            _BackColor.fTransparency = fillFormat.Transparency;
            _BackColor.nGradient = (int)fillFormat.GradientStyle;
            _ForeColor = new ColorFormat(fillFormat.ForeColor);
            _ForeColor.fTransparency = fillFormat.Transparency;
            _ForeColor.nGradient = (int)fillFormat.GradientStyle;
            _gradientStops = fillFormat.GradientStops;
            TriState = fillFormat.Visible;
            _msoFillType = fillFormat.Type;
        }

        internal ColorFormat BackColor
        {
            get
            {
                return _BackColor;
            }
        }

        internal ColorFormat ForeColor
        {
            get
            {
                return _ForeColor;
            }
        }

        internal GradientStops GradientStops
        {
            get
            {
                return _gradientStops;
            }
        }

        internal MsoTriState Visible
        {
            get
            {
                return TriState;
            }
        }

        internal MsoFillType Type
        {
            get
            {
                return _msoFillType;
            }
        }

        private readonly ColorFormat _BackColor;
        private readonly ColorFormat _ForeColor;
        private readonly GradientStops _gradientStops;
        private readonly MsoTriState TriState;
        private readonly MsoFillType _msoFillType;
    }
}
