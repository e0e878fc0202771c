/*
 * Provides Prism commands that act on the PowerPoint shapes in Parent's ShapeRange: changing
 * z-order, grouping, ungrouping one level, ungrouping every nesting level, and opening the
 * built-in selection pane. Each command pairs an Apply method with a Can method, which reads
 * Parent's selection flags to decide whether the command is enabled. The grouping and ungrouping
 * Apply methods catch and log exceptions. Each command is built on first access of its property
 * and cached in its backing field, so later reads return the same instance.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using Prism.Commands;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using SybeNix.Component.Views.Modules;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Component
{
    public class SelectionViewModel : BasicViewModel
    {
        public SelectionViewModel()
        {
            Header = "选择";
            ViewType = typeof(SelectionView);
        }

        #region ZOrderCommand
        DelegateCommand<MsoZOrderCmd?> _zOrderCommand;
        /// <summary>
        /// 调整顺序
        /// </summary>
        public DelegateCommand<MsoZOrderCmd?> ZOrderCommand
        {
            get { return _zOrderCommand ?? (_zOrderCommand = new DelegateCommand<MsoZOrderCmd?>(ApplyZOrder, CanApplyZOrder)); }
        }

        /// <summary>
        /// Passes the command parameter to ZOrder on the whole selected range, so every selected
        /// shape moves by the same z-order step.
        /// </summary>
        public void ApplyZOrder(MsoZOrderCmd? cmd)
        {
            Parent.ShapeRange.ZOrder(cmd.Value);
        }

        /// <summary>
        /// The parameter is ignored, so availability depends only on whether a shape is selected.
        /// </summary>
        bool CanApplyZOrder(MsoZOrderCmd? cmd)
        {
            return Parent.IsShapeSelected;
        }
        #endregion

        #region GroupCommand

        DelegateCommand _groupCommand;
        /// <summary>
        /// 组合
        /// </summary>
        public DelegateCommand GroupCommand =>
            _groupCommand ?? (_groupCommand = new DelegateCommand(ApplyGroup, CanApplyGroup));

        void ApplyGroup()
        {
            try
            {
                Parent.ShapeRange.TryShapeRangeGroup();
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "ApplyGroup 异常");
            }
        }

        bool CanApplyGroup()
        {
            // Grouping needs at least two selected shapes and is refused when Parent reports
            // IsChildShapeRange.
            return Parent.IsTwoOrMoreShapesSelected && !Parent.IsChildShapeRange;
        }
        #endregion

        #region UnGroupCommand 取消组合
        DelegateCommand _unGroupCommand;

        public DelegateCommand UnGroupCommand =>
            _unGroupCommand ?? (_unGroupCommand = new DelegateCommand(ApplyUnGroup, CanApplyUnGroup));

        void ApplyUnGroup()
        {
            try
            {
                Parent.ShapeRange.TryUnGroup();
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "ApplyUnGroup 异常");
            }
        }

        bool CanApplyUnGroup()
        {
            if (Parent.IsShapeSelected == false)
            {
                return false;
            }

            // A child-shape selection enables the command without checking any shape types.
            if (Parent.IsChildShapeRange)
            {
                return true;
            }

            var shapeRange = Parent.ShapeRange;
            if (shapeRange == null) return false;

            try
            {
                // Enabled when at least one selected shape is itself a group; a COM failure while
                // enumerating is logged and disables the command.
                return shapeRange.OfType<Shape>()
                    .Any(x => x.Type == MsoShapeType.msoGroup);
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "CanApplyUnGroup 异常");
                return false;
            }
        }
        #endregion

        #region UnGroupAllCommand 解除组合 

        DelegateCommand unGroupAllCommand;
        /// <summary>
        /// 解除组合
        /// </summary>
        public DelegateCommand UnGroupAllCommand
        {
            get => unGroupAllCommand ?? (unGroupAllCommand = new DelegateCommand(ApplyUnGroupAll, CanApplyUnGroupAll));
        }

        void ApplyUnGroupAll()
        {
            try
            {
                // ToList collects the selected shapes before any is ungrouped, so the loop walks a
                // fixed list while ungrouping changes the slide's shapes.
                foreach (var shape in Parent.ShapeRange.OfType<Shape>().ToList())
                {
                    UnGroupAll(shape);
                }
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "ApplyUnGroupAll 异常");
            }
        }

        bool CanApplyUnGroupAll()
        {
            if (Parent.IsShapeSelected == false)
            {
                return false;
            }

            if (Parent.IsChildShapeRange)
            {
                return true;
            }

            var shapeRange = Parent.ShapeRange;
            if (shapeRange == null) return false;
            return shapeRange.OfType<Shape>()
                .Any(x => x.Type == MsoShapeType.msoGroup);
        }

        /// <summary>
        /// Recursively flattens a shape: a group is ungrouped and each former member is processed
        /// again, so nested groups break down to plain shapes, and each non-group shape is added to
        /// the current selection (Select with msoFalse keeps the existing selection). For example,
        /// a group holding a two-shape subgroup and one rectangle ends as three separately selected
        /// shapes. Errors are caught per call, so a failing member is logged while its siblings are
        /// still processed.
        /// </summary>
        public static void UnGroupAll(Shape shape)
        {
            try
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (var item in shape.Ungroup().OfType<Shape>())
                    {
                        UnGroupAll(item);
                    }
                }
                else
                {
                    shape.Select(MsoTriState.msoFalse);
                }
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "UnGroupAll 异常");
            }
        }
        #endregion

        #region ShowSelectionPaneCommand 打开选择窗格
        DelegateCommand showSelectionPaneCommand;
        /// <summary>
        /// 打开选择窗格
        /// </summary>
        public DelegateCommand ShowSelectionPaneCommand
        {
            get => showSelectionPaneCommand ?? (showSelectionPaneCommand = new DelegateCommand(ApplyShowSelectionPane, CanApplyShowSelectionPane));
        }

        void ApplyShowSelectionPane()
        {
            // Runs PowerPoint's built-in SelectionPane control through the application's command
            // bars.
            Addin.PptApp.CommandBars.ExecuteMso("SelectionPane");
        }

        bool CanApplyShowSelectionPane()
        {
            // Available whenever PowerPoint has an active window, regardless of what is selected.
            if (Parent.ActiveWindow == null)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
