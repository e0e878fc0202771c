/*
 * Binds a text-box formatting panel to the text frames of the shapes in Parent's selection.
 * Writing SelectedAutoSizeType or IsWordWrap stores the value in a field and passes a per-shape
 * method to ChangeShapeSize, which applies it to each selected shape that has a text frame. When
 * Parent's ShapeRange changes, Exec reads the last shape in the range back into the panel without
 * writing to any shape.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Component.Views.Modules;
using System;
using System.Linq;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Component
{
    public class ShapeFormatViewModel : BasicViewModel
    {
        public Type AutoSizeType { get; } = typeof(MsoAutoSize);
        /// <summary>
        /// Holds the value last chosen through SelectedAutoSizeType so ChangeMsoAutoSize, which
        /// takes only a Shape, can read it.
        /// </summary>
        MsoAutoSize msoAutoSize;

        MsoAutoSize selectedAutoSizeType;

        public ShapeFormatViewModel()
        {
            Header = "文本框";
            ViewType = typeof(ShapeFormatView);
        }

        public double Interval => 1;
        public int DecimalDigits => 2;

        /// <summary>
        /// 自动大小类型
        /// </summary>
        public MsoAutoSize SelectedAutoSizeType
        {
            get => selectedAutoSizeType;
            set
            {
                // SetProperty returns false when the value is unchanged, so choosing the same
                // option again leaves the shapes untouched.
                if (SetProperty(ref selectedAutoSizeType, value) == false)
                {
                    return;
                }

                msoAutoSize = value;
                ChangeShapeSize(ChangeMsoAutoSize);
            }
        }

        public void ChangeMsoAutoSize(Shape shape)
        {
            if (shape.HasTextFrame == MsoTriState.msoTrue)
            {
                shape.TextFrame2.AutoSize = msoAutoSize;
            }
        }

        public void ChangeShapeSize(Action<Shape> actionShape)
        {
            // Invokes the given action on each shape of the current selection in order; a null
            // action is skipped.
            foreach (var oshape in Parent.ShapeRange.OfType<Shape>())
            {
                actionShape?.Invoke(oshape);
            }
        }

        /// <summary>
        /// 是否自动换行
        /// </summary>
        public bool IsWordWrap
        {
            get => isWordWrap;
            set
            {
                if (SetProperty(ref isWordWrap, value) == false)
                {
                    return;
                }

                msoTriState = value ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                ChangeShapeSize(ChangeMsoAutoState);
            }
        }

        // 改变是否自动换行
        public void ChangeMsoAutoState(Shape shape_0)
        {
            if (shape_0.HasTextFrame == MsoTriState.msoTrue)
            {
                shape_0.TextFrame2.WordWrap = msoTriState;
            }
        }

        /// <summary>
        /// 可操作
        /// </summary>
        public bool IsEnabled
        {
            get => isEnabled;
            private set => SetProperty(ref isEnabled, value);
        }

        bool isWordWrap;
        MsoTriState msoTriState;
        bool isEnabled;
        bool isF;

        public override void InitializeViewModel()
        {
            base.InitializeViewModel();
            if (Addin.PptApp == null) return;

            // Removing before adding keeps a repeated initialization from attaching the handler
            // twice.
            Parent.PropertyChanged -= PropertyChange;
            Parent.PropertyChanged += PropertyChange;
        }

        void PropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Parent.ShapeRange))
            {
                return;
            }

            Exec();
        }

        void Exec()
        {
            // isF blocks re-entry while the panel's values are read from the selection.
            if (isF)
            {
                return;
            }
            isF = true;
            try
            {

                // The last shape in the range decides the panel's values; a null or empty range
                // leaves the panel disabled.
                var top = Parent.ShapeRange?.OfType<Shape>().LastOrDefault();
                IsEnabled = top != null && top.HasTextFrame == MsoTriState.msoTrue;
                if (IsEnabled)
                {
                    // Setting the fields through SetProperty raises change notifications without
                    // going through the public setters, so reading the selection never writes back
                    // to the shapes.
                    SetProperty(ref selectedAutoSizeType, top.TextFrame2.AutoSize, nameof(SelectedAutoSizeType));
                    SetProperty(ref isWordWrap, top.TextFrame.WordWrap == MsoTriState.msoTrue, nameof(IsWordWrap));
                    IsEnabled = true;
                }
            }
            catch (Exception)
            {
                // Any error while reading the text frame disables the panel; isF is still cleared
                // below because the exception is caught here.
                IsEnabled = false;
            }
            isF = false;
        }
    }
}
