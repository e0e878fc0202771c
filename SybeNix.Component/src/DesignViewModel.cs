/*
 * Tracks the current PowerPoint selection and shares it with a set of child panel view models. The
 * constructor registers this instance in a new DryIoc container and publishes that container as
 * DryIocContiner.BaseContainer before building any child, so each BasicViewModel constructor
 * resolves this object as its Parent. EditerPPT takes a selection, either passed in or read from
 * the active document window, and assigns it to ShapeRange. That setter updates ShapesCount, which
 * recomputes the selection-count flags and calls Actived. Actived reloads Unit from user settings
 * and raises CanExecuteChanged on the stored commands, so the children's command predicates, which
 * read these flags, are queried again.
 */
using DryIoc;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Component.Views;
using SybeNix.Ioc;
using SybeNix.Module.Enum;
using SybeNix.Module.Model;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Component
{
    /// <summary>
    /// 设计视图
    /// </summary>
    public partial class DesignViewModel : SybeNixBaseModel
    {
        #region 属性

        /// <summary>
        /// Children
        /// </summary>
        public ObservableCollection<BasicViewModel> Children { get; set; }
        /// <summary>
        /// shapeRange
        /// </summary>
        private PowerPoint.ShapeRange shapeRange;
        /// <summary>
        ///  shapeCount
        /// </summary>
        private Int32 shapeCount;
        /// <summary>
        /// 形状选择
        /// </summary>
        private Boolean isShapeSelected;
        /// <summary>
        /// isTwoShapesSelected
        /// </summary>
        private Boolean isTwoShapesSelected;
        /// <summary>
        /// isTwoOrMoreShapesSelected
        /// </summary>
        private Boolean isTwoOrMoreShapesSelected;
        /// <summary>
        /// isThreeOrMoreShapesSelected
        /// </summary>
        private Boolean isThreeOrMoreShapesSelected;

        /// <summary>
        /// Unit
        /// </summary>
        private Unit unit;
        /// <summary>
        /// 视图
        /// </summary>
        private BasicViewModel view;
        /// <summary>
        /// 可执行命令
        /// </summary>
        private IEnumerable<DelegateCommandBase> enumerable;
        /// <summary>
        /// 位置
        /// </summary>
        private PositionViewModel positionViewModel;
        /// <summary>
        /// 矢量
        /// </summary>
        private VectorViewModel vectorViewModel;

        /// <summary>
        /// 形状范围组合
        /// </summary>
        internal PowerPoint.ShapeRange ShapeRange
        {
            get => shapeRange; set
            {
                this.SetProperty(ref shapeRange, value);
                // A null range counts as zero shapes, which clears every selection flag below.
                ShapesCount = value != null ? value.Count : 0;
            }
        }
        /// <summary>
        /// 形状计数
        /// </summary>
        internal Int32 ShapesCount
        {
            get => shapeCount; set
            {
                // Example: a count of 2 sets IsShapeSelected, IsTwoShapesSelected and
                // IsTwoOrMoreShapesSelected to true and IsThreeOrMoreShapesSelected to false. A
                // count of 0 sets all four to false.
                this.SetProperty(ref shapeCount, value);
                IsShapeSelected = shapeCount >= 1;
                IsTwoShapesSelected = shapeCount == 2;
                IsTwoOrMoreShapesSelected = shapeCount >= 2;
                IsThreeOrMoreShapesSelected = shapeCount >= 3;
                // Runs on each assignment, even when the count is unchanged, so commands are
                // re-evaluated after every selection update. It must come after the flags are set,
                // because the command predicates read them.
                Actived();
            }
        }
        /// <summary>
        /// 形状选择
        /// </summary>
        internal Boolean IsShapeSelected
        {
            get => isShapeSelected; private set => this.SetProperty(ref isShapeSelected, value);
        }
        /// <summary>
        /// 形状选择数为2
        /// </summary>
        internal Boolean IsTwoShapesSelected
        {
            get => isTwoShapesSelected; private set
                  => this.SetProperty(ref isTwoShapesSelected, value);
        }
        /// <summary>
        /// 形状选择数大于等于2
        /// </summary>
        internal Boolean IsTwoOrMoreShapesSelected { get => isTwoOrMoreShapesSelected; set => this.SetProperty(ref isTwoOrMoreShapesSelected, value); }
        /// <summary>
        /// 形状选择数大于等于3
        /// </summary>
        internal Boolean IsThreeOrMoreShapesSelected { get => isThreeOrMoreShapesSelected; private set => this.SetProperty(ref isThreeOrMoreShapesSelected, value); }
        /// <summary>
        /// 是否图形子选择框
        /// </summary>
        internal Boolean IsChildShapeRange { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        internal Unit Unit { get => unit; set => this.SetProperty(ref unit, value); }
        /// <summary>
        /// Office版本大于等于07
        /// </summary>
        internal bool IsPowerPoint2007OrAbove { get; set; }
        /// <summary>
        /// Office版本大于等于10
        /// </summary>
        internal Boolean IsPowerPoint2010OrAbove { get; set; }

        /// <summary>
        /// Office版本大于等于13
        /// </summary>
        internal bool IsPowerPoint2013OrAbove { get; set; }
        #endregion

        #region 重载

        /// <summary>
        /// 构造
        /// </summary>
        public DesignViewModel()
        {
            // The container belongs to this panel. Once it is stored in BaseContainer below,
            // BasicViewModel constructors resolve from it.
            var ioc = new Container();

            Header = "";
            ViewType = typeof(DesignView);
            // This instance must be registered before the children are created, because each
            // child's BasicViewModel constructor resolves ISybeNixBaseModel from BaseContainer and
            // casts it to DesignViewModel.
            ioc.UseInstance(typeof(ISybeNixBaseModel), this);
            // BaseContainer is a static slot, so a later DesignViewModel replaces it and any child
            // built afterwards resolves that newer instance.
            DryIocContiner.BaseContainer = ioc;
            #region IOC
            // Each child is built through DryIocNewContainer.New with this container and this
            // instance. Only the position and vector models are kept in fields; the rest are
            // reachable only through Children.
            DockerViewModel dockerViewModel = DryIocNewContainer.New<DockerViewModel, ISybeNixBaseModel>((Container)ioc, this);
            AlignmentViewModel alignment = DryIocNewContainer.New<AlignmentViewModel, ISybeNixBaseModel>((Container)ioc, this);
            ClipboardViewModel clipboardViewModel = DryIocNewContainer.New<ClipboardViewModel, ISybeNixBaseModel>((Container)ioc, this);
            MarginsViewModel marginsViewModel = DryIocNewContainer.New<MarginsViewModel, ISybeNixBaseModel>((Container)ioc, this);
            positionViewModel = DryIocNewContainer.New<PositionViewModel, ISybeNixBaseModel>((Container)ioc, this);
            RotationViewModel rotationViewModel = DryIocNewContainer.New<RotationViewModel, ISybeNixBaseModel>((Container)ioc, this);
            SelectionViewModel selectionViewModel = DryIocNewContainer.New<SelectionViewModel, ISybeNixBaseModel>((Container)ioc, this);
            ShapeFormatViewModel shapeFormatViewModel = DryIocNewContainer.New<ShapeFormatViewModel, ISybeNixBaseModel>((Container)ioc, this);
            SizeViewModel size = DryIocNewContainer.New<SizeViewModel, ISybeNixBaseModel>((Container)ioc, this);
            vectorViewModel = DryIocNewContainer.New<VectorViewModel, ISybeNixBaseModel>((Container)ioc, this);
            #endregion

            // Children holds the ten models in this order, which differs from the order of
            // creation.
            Children = new ObservableCollection<BasicViewModel>
            {
                alignment,
                size,
                positionViewModel,
                selectionViewModel,
                vectorViewModel,
                clipboardViewModel,
                dockerViewModel,
                rotationViewModel,
                shapeFormatViewModel,
                marginsViewModel
            };

            // Called last, after Children is filled.
            InitializeViewModel();
        }
        #endregion

        #region 中间代码
        /// <summary>
        /// 更新时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateEvent(Object sender, EventArgs e)
        {
            // Passing null makes EditerPPT look up the active window's selection itself.
            this.EditerPPT(null);
        }
        /// <summary>
        /// 获取命令
        /// </summary>
        /// <param name="viewModelBase"></param>
        internal IEnumerable<DelegateCommandBase> GetCommands(BasicViewModel viewModelBase)
        {
            // view is read by GetCommand. Because Where and Select are deferred, GetCommand reads
            // view when the result is enumerated, not when this method returns.
            view = viewModelBase;
            // Collects the value of each public property whose type is DelegateCommandBase or
            // derives from it, such as DelegateCommand and DelegateCommand<T>. A property holding
            // null, or a value that is not a DelegateCommandBase, yields a null entry.
            return viewModelBase.GetType().GetProperties().Where(CheckIsICommand).Select(GetCommand);
        }

        /// <summary>
        /// 检查是否命令
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        internal bool CheckIsICommand(PropertyInfo property)
        {
            return typeof(DelegateCommandBase).IsAssignableFrom(property.PropertyType);
        }

        /// <summary>
        /// 获取命令
        /// </summary>
        /// <param name="property"></param>
        internal DelegateCommandBase GetCommand(PropertyInfo property)
        {
            return property.GetValue(view) as DelegateCommandBase;
        }

        /// <summary>
        /// 编辑PPT
        /// </summary>
        /// <param name="sel"></param>
        internal void EditerPPT(Microsoft.Office.Interop.PowerPoint.Selection sel)
        {
            // The window handle of the PowerPoint application is the key into ActiveWindows.
            var hWnd = Addin.PptApp.GetHWndInApp();
            var newSel = sel;
            if (newSel == null)
            {
                // A missing key, a null entry, or an entry that is not a DocumentWindow each give
                // a null window.
                var window = ActiveWindows.ContainsKey(hWnd)
                    ? ActiveWindows[hWnd] == null
                        ? null
                        : ActiveWindows[hWnd] as PowerPoint.DocumentWindow
                    : null;
                // Reading Selection through COM can throw; that case is treated the same as having
                // no window.
                try
                {
                    newSel = window?.Selection;
                }
                catch (Exception)
                {
                    newSel = null;
                }
            }
            // With no selection the method returns without touching ShapeRange, so the previous
            // selection state and flags stay in place.
            if (newSel == null)
            {
                return;
            }
            // Setting ShapeRange triggers the cascade of count, flags and Actived.
            ShapeRange = newSel.GetSelectedShapeRange(true);
            // True only when a range exists and the selection reports a child shape range, such as
            // shapes picked inside a group.
            IsChildShapeRange = ShapeRange != null && newSel.HasChildShapeRange;
        }
        /// <summary>
        /// Refreshes Unit and command enablement. It is also invoked by the ShapesCount setter.
        /// </summary>
        internal void Actived()
        {
            var settingsModel = UserSettingsModel.Instance;
            // The backing field is written directly and the notification is raised explicitly, so
            // Unit listeners are notified on every call.
            unit = settingsModel.Unit;
            RaisePropertyChanged(nameof(Unit));
            try
            {
                // Any exception thrown while iterating or raising is logged and not rethrown, so a
                // selection update never fails because of a command.
                foreach (var command in enumerable)
                {
                    command?.RaiseCanExecuteChanged();
                }
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "Actived 异常");
            }
        }
        #endregion
    }


}
