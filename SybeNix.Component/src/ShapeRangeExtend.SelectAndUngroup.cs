/*
 * Selects shapes and ungroups ranges. Before a shape is selected, its parent slide, master or
 * custom layout is activated through the helpers, so that Select() targets a visible object.
 * TryUnGroup collects the Ids of all children of the group shapes in the range, ungroups the
 * range, and then adds every matching shape on the window's current object to the selection. It
 * returns the window's resulting selection.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;
using System;
using System.Linq;

namespace SybeNix.Component
{
    internal static partial class ShapeRangeExtend
    {
        internal static void TryShapeSelect(this Shape shape, bool replace = true)
        {
            try
            {
                SelectShape(shape.Parent);

                // With replace false, msoFalse adds the shape to the existing selection instead of
                // replacing it.
                shape.Select(replace ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(TryShapeSelect)} 异常");
            }
        }


        /// <summary>
        /// A parent of any other type is ignored, and the shape is selected without changing the
        /// view.
        /// </summary>
        private static void SelectShape(object obj)
        {
            if (obj is Slide slide)
            {
                slide.TrySlideSelect();
            }
            else if (obj is Master master)
            {
                master.TryMasterSelect();
            }
            else if (obj is CustomLayout customLayout)
            {
                customLayout.TryCustomLayoutSelect();
            }
        }


        internal static ShapeRange TryUnGroup(this ShapeRange shapeRange)
        {
            var validateShape = new ValidateShape();

            if (!(shapeRange.Application is Application)) return null;

            var documentWindow = shapeRange.ParentOf<Presentation>().GetDocumentWindowInPresentation();

            validateShape.list = null;

            try
            {
                // Only shapes of type msoGroup contribute Ids, so non-group shapes in the range
                // are not reselected afterwards. A range without groups yields an empty list.
                validateShape.list = shapeRange.OfType<Shape>().Where(
                    x => x.Type == Microsoft.Office.Core.MsoShapeType.msoGroup).SelectMany(
                    x => x.GroupItems.OfType<Shape>()).Select(
                    y => y.Id).ToList();

                shapeRange.Ungroup();
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"{nameof(TryUnGroup)} 异常");
            }

            // The list stays null only if an exception occurred before ToList finished. An empty
            // list continues and selects nothing.
            if (validateShape.list == null) return null;

            var shapes1 = documentWindow.GetObjectInDocumentWindow().InvokeGetProperty<Shapes>("Shapes", true);

            // Each match is selected with replace false, so the former group members accumulate
            // into one selection.
            shapes1.OfType<Shape>().Where(validateShape.GetShape).ToList().ForEach(x => TryShapeSelect(x, false));

            return documentWindow.Selection.ShapeRange;
        }
    }
}
