/*
 * Groups a PowerPoint shape range, then reselects the new group on the current window's slide and
 * returns that window's selection. After Group() runs, it records the Id of the first shape in the
 * range and looks for a group on the window's current object that contains a child with that Id.
 * It returns null when the application is not a PowerPoint Application or when no Id was recorded.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;
using System;
using System.Linq;

namespace SybeNix.Component
{
    internal static partial class ShapeRangeExtend
    {
        internal static ShapeRange TryShapeRangeGroup(this ShapeRange shapeRange)
        {
            var validateShape = new ValidateShape();

            if (!(shapeRange.Application is Application)) return null;

            var documentWindow = shapeRange.ParentOf<Presentation>().GetDocumentWindowInPresentation();

            validateShape.numb = default(int?);

            try
            {
                shapeRange.Group();

                validateShape.numb = shapeRange.OfType<Shape>().FirstOrDefault()?.Id;
            }
            catch (UnauthorizedAccessException e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(TryShapeRangeGroup)} 异常");
            }

            // No Id is recorded if Group() threw UnauthorizedAccessException or the range had no
            // shapes. Any other exception is not caught here.
            if (!validateShape.numb.HasValue) return null;

            var shapes1 = documentWindow.GetObjectInDocumentWindow().InvokeGetProperty<Shapes>("Shapes", true);

            // If several groups contain that Id, LastOrDefault picks the last one in the Shapes
            // order.
            var shape = shapes1?.OfType<Shape>().LastOrDefault(validateShape.CheckShape);
            shape?.TryShapeSelect();

            var Selection = documentWindow.Selection;
            var SR = Selection.ShapeRange;
            var kg = Selection.Type;
            return documentWindow.Selection.ShapeRange;
        }
    }
}
