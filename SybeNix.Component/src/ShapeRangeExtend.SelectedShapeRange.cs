/*
 * Returns the shape range behind a shape or text selection, preferring the child range (shapes
 * picked inside a group) when needChildShapes is set and one exists. For every other selection
 * type it returns null.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;
using System;

namespace SybeNix.Component
{
    internal static partial class ShapeRangeExtend
    {
        internal static ShapeRange GetSelectedShapeRange(this Selection selection, bool needChildShapes = true)
        {
            ShapeRange shaperange = null;

            switch (selection.Type)
            {
                case PpSelectionType.ppSelectionShapes:
                case PpSelectionType.ppSelectionText:
                    {
                        try
                        {
                            // With needChildShapes false, the top-level ShapeRange is always used,
                            // even when child shapes are selected.
                            shaperange = needChildShapes && selection.HasChildShapeRange
                                ? selection.ChildShapeRange
                                : selection.ShapeRange;
                        }
                        catch (Exception e)
                        {
                            // On failure the error is logged and null is returned.
                            LoggerCommon.Instance.Error(e, $"{nameof(GetSelectedShapeRange)} 异常");
                        }
                    }
                    break;
            }

            return shaperange;
        }
    }
}
