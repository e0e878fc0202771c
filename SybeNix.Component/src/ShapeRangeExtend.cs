/*
 * Adjusts a shape's z-order and selects shape ranges. Before a range is selected, its parent
 * slide, master or custom layout is activated.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;

namespace SybeNix.Component
{
    internal static partial class ShapeRangeExtend
    {
        internal static void RestoreZOrderPositionInShape(this Shape shape, int zOrderPosition)
        {
            // The shape moves one step per ZOrder call until it reaches the target. Example: from
            // position 7 to target 4 takes three msoSendBackward calls. At most one of the two
            // loops runs.
            while (shape.ZOrderPosition > zOrderPosition)
                shape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);

            while (shape.ZOrderPosition < zOrderPosition)
                shape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringForward);
        }


        internal static void TryShapeRangeSelect(this ShapeRange shapeRange, bool replace = true)
        {
            try
            {
                SelectShapeRange(shapeRange.Parent);

                // Passing replace false extends the current selection instead of replacing it.
                shapeRange.Select(replace ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch (Exception e)
            {
                // Any failure, including one during parent activation, is logged and swallowed.
                LoggerCommon.Instance.Error(e, $"{nameof(TryShapeRangeSelect)} 异常");
            }
        }


        /// <summary>
        /// Parents of other types are left untouched.
        /// </summary>
        private static void SelectShapeRange(object parent)
        {
            if (parent is Slide slide)
            {
                slide.TrySlideSelect();
            }
            else if (parent is Master master)
            {
                master.TryMasterSelect();
            }
            else if (parent is CustomLayout layout)
            {
                layout.TryCustomLayoutSelect();
            }
        }
    }
}
