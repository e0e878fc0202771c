using System;
using SybeNix.Addin.App;
using SybeNix.Event.Events;

namespace SybeNix.Addin.WordFile
{
    /// <summary>
    /// Word side pane. Once its window exists it registers with the manager under its
    /// Word window; the companion then sends the resource window to show in it.
    /// </summary>
    public class FrmWordResourceTaskPane : AddinExpress.WD.ADXWordTaskPane
    {
        readonly SideWindow _side;

        public FrmWordResourceTaskPane()
        {
            Text = "FrmWordResourceTaskPane";
            _side = new SideWindow(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AppManager.GetInstance().OnFrmWordResourceTaskPanesHandleCreated(this);
        }

        internal void OnSideResUpdate(EventOnUpdateSideRes evt)
        {
            _side.Embed(evt.Data.SideResHwnd);
        }
    }
}
