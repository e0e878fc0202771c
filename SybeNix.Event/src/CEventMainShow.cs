/*
 * Message for EEventMainShowDlg. Data carries a single document window handle, zero by default,
 * and Response returns an integer code.
 */
using System;

namespace SybeNix.Event.Events
{
    //通知显示主对话框
    //dochWnd   显示文件对话框页面
    public class CEventMainShow : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();

        public CEventMainShow() : base(EventIds.EEventMainShowDlg) { }

        public class TagData
        {
            public int code;
        }

        public class TagRecvData
        {
            public UInt32 DocHwnd = 0;
        }
    }
}
