/*
 * For an AutoShape that has nodes, inserts a straight corner node after node 1 and at once deletes
 * it. Because the new node sits at index 2, the outline is left as before. Other shape types and
 * shapes without nodes are untouched, and exceptions are logged.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Component
{
    /// <summary>
    /// Node 扩展
    /// </summary>
    internal static class NodesExtend
    {
        /// <summary>
        /// 删除 Shape 的所有 node
        /// </summary>
        /// <param name="shape">Shape</param>
        internal static void NodesDeleteInShape(this Shape shape)
        {
            try
            {
                if (shape.Type == MsoShapeType.msoAutoShape && shape.Nodes.Count > 0)
                {
                    // Insert places the new node after index 1, which is why Delete(2) removes
                    // exactly that node.
                    shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shape.Nodes.Delete(2);
                }
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "NodesDeleteInShape 异常");
            }

        }
    }
}
