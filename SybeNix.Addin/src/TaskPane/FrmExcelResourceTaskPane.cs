using System;
using SybeNix.Addin.App;
using SybeNix.Event.Events;

namespace SybeNix.Addin.ExcelFile
{
    /// <summary>
    /// Excel side pane. Once its window exists it registers with the manager under the active
    /// Excel frame; the companion then sends the resource window to show in it.
    /// </summary>
    public class FrmExcelResourceTaskPane : AddinExpress.XL.ADXExcelTaskPane
    {
        readonly SideWindow _side;

        public FrmExcelResourceTaskPane()
        {
            Text = "FrmExcelResourceTaskPane";
            _side = new SideWindow(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AppManager.GetInstance().OnFrmExcelResourceTaskPanesHandleCreated(this);
        }

        internal void OnSideResUpdate(EventOnUpdateSideRes evt)
        {
            _side.Embed(evt.Data.SideResHwnd);
        }
    }
}
