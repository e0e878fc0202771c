/*
 * Vector panel commands that edit the parent's current ShapeRange: merging shapes, releasing a
 * compound path, turning text into vector shapes and converting to freeform. Each command is
 * created on first read and enabled by a predicate that checks the parent's selection flags and
 * the shape types. Text conversion goes through VectorViewModelUtil.PasteOrMerge, which zeroes the
 * shape's rotation, converts the shape, then applies the saved rotation to the result. On Office15
 * or later the text is intersected with a covering rectangle; on older versions it is copied as an
 * enhanced metafile and ungrouped.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Component.Views.Modules;
using SybeNix.Module.Model;
using Prism.Commands;
using System;
using System.Linq;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using MsoMergeCmd = Microsoft.Office.Core.MsoMergeCmd;

namespace SybeNix.Component
{
    /// <summary>
    /// 矢量
    /// </summary>
    public class VectorViewModel : BasicViewModel
    {
        #region 构造
        public VectorViewModel()
        {
            Header = "矢量";
            ViewType = typeof(VectorView);
        }
        #endregion

        #region 合并
        private DelegateCommand<MsoMergeCmd?> mergeShapesCommand;
        /// <summary>
        /// 合并
        /// </summary>
        public DelegateCommand<MsoMergeCmd?> MergeShapesCommand
        {
            get
            {
                return mergeShapesCommand ?? (mergeShapesCommand = new DelegateCommand<MsoMergeCmd?>(ApplyMergeShapes, CanApplyMergeShapes));
            }
        }

        public void ApplyMergeShapes(MsoMergeCmd? cmd)
        {
            // The command parameter must be non-null, since cmd.Value throws on null.
            Parent.ShapeRange.TryShapeRangeShape(cmd.Value, null);
        }

        /// <summary>
        /// Requires at least two selected shapes, none of them a group, which merging cannot take.
        /// </summary>
        private bool CanApplyMergeShapes(MsoMergeCmd? cmd)
        {
            if (Parent.IsTwoOrMoreShapesSelected)
            {
                return Parent.ShapeRange.OfType<Shape>().All(x => x.Type != Microsoft.Office.Core.MsoShapeType.msoGroup);
            }
            return false;
        }
        #endregion

        #region 复合路径
        private DelegateCommand releaseCompoundPathCommand;
        /// <summary>
        /// 释放复合路径
        /// </summary>
        public DelegateCommand ReleaseCompoundPathCommand
        {
            get
            {
                return releaseCompoundPathCommand ?? (releaseCompoundPathCommand = new DelegateCommand(ApplyReleaseCompoundPath, CanApplyReleaseCompoundPath));
            }
        }

        private void ApplyReleaseCompoundPath()
        {
            try
            {
                // ShapeRange indexes from 1, so only the first selected shape is released. Errors
                // are logged.
                Parent.ShapeRange[1].ReleasePathInShape();
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "ApplyReleaseCompoundPath 异常");
            }
        }

        private bool CanApplyReleaseCompoundPath()
        {
            if (Parent.IsShapeSelected)
            {
                // IsShapeSelected guarantees at least one shape, so index 1 exists. Only
                // autoshapes and freeforms qualify.
                Microsoft.Office.Core.MsoShapeType type = Parent.ShapeRange[1].Type;
                return type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || type == Microsoft.Office.Core.MsoShapeType.msoFreeform;
            }
            return false;
        }
        #endregion

        #region 文字转矢量
        private DelegateCommand convertTextToVectorCommand;
        public DelegateCommand ConvertTextToVectorCommand
        {
            get
            {
                return convertTextToVectorCommand ?? (convertTextToVectorCommand = new DelegateCommand(ApplyConvertTextToVector, CanApplyConvertTextToVector));
            }
        }

        private void ApplyConvertTextToVector()
        {
            try
            {
                // The predicate allows one shape only. PasteOrMerge catches its own errors, so
                // this catch sees only failures while enumerating the range.
                var array = Parent.ShapeRange.OfType<Shape>();
                foreach (var item in array)
                {
                    VectorViewModelUtil.PasteOrMerge(item);
                }
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "ApplyConvertTextToVector 异常");
            }
        }

        private bool CanApplyConvertTextToVector()
        {
            var shapeRange = Parent.ShapeRange;
            // Requires exactly one shape that passes CheckShape and is not a sub-selection inside
            // a group.
            return shapeRange != null && shapeRange.Count == 1 && !Parent.IsChildShapeRange && Parent.ShapeRange.OfType<Shape>().All(CheckShape);
        }

        public bool CheckShape(Shape shape)
        {
            // The conditions short-circuit, so TextFrame is read only after HasTextFrame is
            // msoTrue, and TextRange only after HasText is msoTrue. Text made only of whitespace
            // is rejected.
            return shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup &&
                shape.Type != Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue &&
                !string.IsNullOrWhiteSpace(shape.TextFrame.TextRange.Text);
        }
        #endregion


        #region 转换自由曲线
        private DelegateCommand convertToFreeFormCommand;
        public DelegateCommand ConvertToFreeFormCommand
        {
            get
            {
                return convertToFreeFormCommand ?? (convertToFreeFormCommand = new DelegateCommand(ApplyConvertToFreeForm, CanApplyConvertToFreeForm));
            }
        }

        private void ApplyConvertToFreeForm()
        {
            try
            {
                // The try surrounds the whole loop, so an exception on one shape skips the
                // remaining shapes and is logged.
                foreach (var item in Parent.ShapeRange.OfType<Shape>())
                {
                    item.NodesDeleteInShape();
                }
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "ApplyConvertToFreeForm 异常");
            }
        }

        private bool CanApplyConvertToFreeForm()
        {
            if (!Parent.IsShapeSelected)
            {
                return false;
            }
            var shapeRange = Parent.ShapeRange;
            if (shapeRange == null)
            {
                return false;
            }
            // Every selected shape must be an autoshape. IsShapeSelected above already ensures the
            // range is not empty.
            return shapeRange.OfType<Shape>().All(x => x.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape);
        }
        #endregion

    }

    static class VectorViewModelUtil
    {
        internal static void PasteOrMerge(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                // The Office version picks the conversion: Office15 or later uses MergeShapes, and
                // older versions use the metafile paste. Any failure is logged.
                if (shape.Application.GetOfficeVersionEnumInApp() >= OfficeEnum.Office15)
                {
                    MergeShapeRange(shape);
                }
                else
                {
                    PasteShapeRange(shape);
                }
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "PasteOrMerge 异常");
            }
        }

        private static void PasteShapeRange(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            PasteOrMerge(shape, () =>
            {
                // Shapes is read late-bound from the shape's parent and receives the pasted copy.
                var shapes = ((object)shape.Parent).InvokeGetProperty<Shapes>("Shapes");
                // Hiding line and fill, zeroing the margins, fitting the box to the text and
                // turning off wrapping leave a copy that holds just the text.
                shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                shape.TextFrame.MarginLeft = 0;
                shape.TextFrame.MarginRight = 0;
                shape.TextFrame.MarginTop = 0;
                shape.TextFrame.MarginBottom = 0;
                shape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
                shape.TextFrame.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
                shape.TextEffect.PresetShape = Microsoft.Office.Core.MsoPresetTextEffectShape.msoTextEffectShapePlainText;
                // The rectangle is read after the reformatting, since auto-size can change the
                // box.
                var rect = shape.GetRectInShape();
                shape.Copy();
                // The copy is pasted as an enhanced metafile, then ungrouped into its drawn items.
                var range = shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse);
                var shapeRange = range.Ungroup();
                var collection = shapeRange.GroupItems;
                // With fewer than two items nothing is kept. Returning null leaves the original
                // shape in place, and the caller then skips restoring the rotation.
                if (collection.Count < 2)
                {
                    return null;
                }
                // Keeps the last group item and deletes the others, from the back, so the indexes
                // still to come do not move.
                var groupCollectionGroupItem = collection[collection.Count];
                for (int i = collection.Count - 1; i >= 1; i--)
                {
                    collection[i].Delete();
                }
                groupCollectionGroupItem.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                groupCollectionGroupItem.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                // size is the ratio of cell ascent to line spacing. With an ascent of 1800 and a
                // line spacing of 2400 it is 0.75, so a text box 40 points high gives a result 30
                // points high. If the font cannot be loaded, the error is logged and size stays 1,
                // keeping the full height.
                var size = 1d;
                try
                {
                    using (var ff = new System.Drawing.FontFamily(shape.TextFrame.TextRange.Font.Name))
                    {
                        var LineSpacing = ff.GetLineSpacing(System.Drawing.FontStyle.Regular);
                        var EmHeight = ff.GetEmHeight(System.Drawing.FontStyle.Regular);
                        var CellAscent = ff.GetCellAscent(System.Drawing.FontStyle.Regular);
                        var CellDescent = ff.GetCellDescent(System.Drawing.FontStyle.Regular);
                        size = (double)CellAscent / LineSpacing;
                    }
                }
                catch (Exception e)
                {
                    LoggerCommon.Instance.Error(e, "PasteShapeRange 异常");
                }
                // The kept item is first fitted to the text box's rectangle, then only its height
                // is scaled.
                groupCollectionGroupItem.RestoreRectInShape(rect);
                groupCollectionGroupItem.Height = (float)(shape.Height * size);
                // The source text shape is removed, and the kept item is returned as a range
                // looked up by name in its own parent's Shapes.
                shape.Delete();
                var shapes2 = ((object)groupCollectionGroupItem.Parent).InvokeGetProperty<Shapes>("Shapes");
                return shapes2.Range(groupCollectionGroupItem.Name);
            });
        }

        private static void MergeShapeRange(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            PasteOrMerge(shape, () =>
            {
                var shapes = ((object)shape.Parent).InvokeGetProperty<Shapes>("Shapes");
                var rect = shape.GetRectInShape();
                // A GUID name lets Shapes.Range find the text shape again alongside the new
                // rectangle.
                var groupName = Guid.NewGuid().ToString();
                shape.Name = groupName;
                // Selecting the text shape with replace, then the rectangle without replace,
                // leaves both selected.
                shape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                // The rectangle covers exactly the text's rectangle, so intersecting with it keeps
                // the text outlines.
                var shape1 = shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle,
                    (float)rect.Left,
                    (float)rect.Top,
                    (float)rect.Width,
                    (float)rect.Height);
                var shape1Name = shape1.Name;
                shape1.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                var shapeRange = shapes.Range(new string[] { groupName, shape1Name });
                try
                {
                    // Intersects, with the text shape passed as the primary shape. On failure the
                    // error is logged and the range is still returned, so the rotation is still
                    // applied to it.
                    shapeRange.MergeShapes(Microsoft.Office.Core.MsoMergeCmd.msoMergeIntersect, shape); //相交
                }
                catch (Exception e)
                {
                    LoggerCommon.Instance.Error(e, "MergeShapeRange 异常");
                }
                return shapeRange;
            });
        }

        private static void PasteOrMerge(Microsoft.Office.Interop.PowerPoint.Shape shape, Func<ShapeRange> func)
        {
            // Conversion runs on an unrotated shape so that its axis-aligned rectangle fits the
            // text. For example, text at 30 degrees is converted at 0, and the result is then set
            // to 30.
            var rotation = shape.Rotation;
            shape.Rotation = 0;
            var shapeRange = func.Invoke();
            if (shapeRange == null)
            {
                return;
            }
            shapeRange.Rotation = rotation;
        }
    }
}
