using System;
using SybeNix.Addin.App;
using SybeNix.Event.Events;

namespace SybeNix.Addin.ExcelFile
{
    /// <summary>
    /// Excel bottom pane (the left-side resources). Once its window exists it registers with the
    /// manager; the companion then sends the resource window to show in it.
    /// </summary>
    public class FrmExcelTaskPaneLeft : AddinExpress.XL.ADXExcelTaskPane
    {
        readonly SideWindow _side;

        public FrmExcelTaskPaneLeft()
        {
            Text = "FrmExcelTaskPaneLeft";
            _side = new SideWindow(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AppManager.GetInstance().OnFrmExcelLeftResourceTaskPanesHandleCreated(this);
        }

        internal void OnSideResUpdate(EventOnUpdateLeftSideRes evt)
        {
            _side.Embed(evt.Data.SideResHwnd);
        }
    }
}
