using System;
using SybeNix.Addin.App;
using SybeNix.Event.Events;

namespace SybeNix.Addin.PPTFile
{
    /// <summary>
    /// PowerPoint side pane. Once its window exists it registers with the manager under its
    /// PowerPoint window; the companion then sends the resource window to show in it.
    /// </summary>
    public class FrmPPTResourceTaskPane : AddinExpress.PP.ADXPowerPointTaskPane
    {
        readonly SideWindow _side;

        public FrmPPTResourceTaskPane()
        {
            Text = "FrmPPTResourceTaskPane";
            _side = new SideWindow(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AppManager.GetInstance().OnFrmPptResourceTaskPanesHandleCreated(this);
        }

        internal void OnSideResUpdate(EventOnUpdateSideRes evt)
        {
            _side.Embed(evt.Data.SideResHwnd);
        }
    }
}
