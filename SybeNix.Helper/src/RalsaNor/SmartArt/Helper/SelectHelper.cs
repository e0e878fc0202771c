/*
 * Returns the shapes selected in the active PowerPoint window, or the selected shapes inside a
 * group when child shapes are asked for, and null when no shapes are selected.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;

namespace RalsaNor.SmartArt.Helper
{
    class SelectHelper
    {
        internal static ShapeRange GetSelShapeGroup(Application app, bool bChildShapes = false)
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes) return null;

            if (!bChildShapes)
            {
                return sel.ShapeRange;
            }
            else
            {
                return sel.HasChildShapeRange ? sel.ChildShapeRange : null;
            }
        }

        /// <summary>
        /// Wraps GetSelShapeGroup so that any exception gives null instead.
        /// </summary>
        internal static ShapeRange TryGetSelShapeGroup(Application app, bool bChildShapes = false)
        {
            try
            {
                return GetSelShapeGroup(app, bChildShapes);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
