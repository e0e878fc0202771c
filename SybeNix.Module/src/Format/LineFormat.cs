/*
 * Snapshots a line's back and fore colors and its visibility from either the PowerPoint interop or
 * the Office core LineFormat, and keeps the source object.
 */
using Microsoft.Office.Core;
namespace SybeNix.Module.Format
{
    class LineFormat
    {
        internal LineFormat(Microsoft.Office.Interop.PowerPoint.LineFormat lineFormat)
        {
            _lineFormat = lineFormat;
            // Line colors use the single-argument constructor, so their transparency stays 0 and
            // their gradient stays -1.
            _BackColor = new ColorFormat(lineFormat.BackColor);
            _ForeColor = new ColorFormat(lineFormat.ForeColor);
            _Visible = lineFormat.Visible;
        }

        internal LineFormat(Microsoft.Office.Core.LineFormat lineFormat)
        {
            _lineFormat = lineFormat;
            _BackColor = new ColorFormat(lineFormat.BackColor);
            _ForeColor = new ColorFormat(lineFormat.ForeColor);
            _Visible = lineFormat.Visible;
        }

        internal ColorFormat ForeColor
        {
            get
            {
                return _ForeColor;
            }
        }

        internal MsoTriState Visible
        {
            get
            {
                return _Visible;
            }
        }

        private readonly object _lineFormat;
        private readonly ColorFormat _BackColor;
        private readonly ColorFormat _ForeColor;
        private readonly MsoTriState _Visible;
    }
}
