/*
 * Runs a shape-merge operation by mapping an MsoMergeCmd value to a ribbon command name and
 * executing it through CommandBars.ExecuteMso. The range is used only to reach its Application, so
 * the command acts on whatever the application currently has selected.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;

using System.Runtime.InteropServices;

namespace SybeNix.Component
{
    internal static partial class ShapeRangeExtend
    {
        internal static void TryShapeRangeShape(this ShapeRange shapeRange, Microsoft.Office.Core.MsoMergeCmd mergeCmd, Shape primaryShape = null)
        {
            try
            {
                var wordApp = shapeRange.Application as Application;

                // MsoMergeCmd values without a case leave command null, so nothing is executed.
                string command = null;
                switch (mergeCmd)
                {
                    case Microsoft.Office.Core.MsoMergeCmd.msoMergeUnion:
                        command = @"ShapesUnion";
                        break;
                    case Microsoft.Office.Core.MsoMergeCmd.msoMergeCombine:
                        command = @"ShapesCombine";
                        break;
                    case Microsoft.Office.Core.MsoMergeCmd.msoMergeIntersect:
                        command = @"ShapesIntersect";
                        break;
                    case Microsoft.Office.Core.MsoMergeCmd.msoMergeSubtract:
                        command = @"ShapesSubtract";
                        break;
                    case Microsoft.Office.Core.MsoMergeCmd.msoMergeFragment:
                        command = @"ShapesFragment";
                        break;
                }

                // wordApp is null when the range's Application is not a PowerPoint Application; in
                // that case the call does nothing.
                if (command != null && wordApp != null)
                    wordApp.CommandBars.ExecuteMso(command);
            }
            catch (COMException e)
            {
                // Only COMException is logged and swallowed; other exception types propagate to
                // the caller.
                LoggerCommon.Instance.Error(e, $"{nameof(TryShapeRangeShape)} 异常");
            }
        }
    }
}
