/*
 * Routes login, logout, user-info and offline IPC events, the logout ribbon command and connection
 * loss to the module's ribbon methods for the running host: Excel, Word or PowerPoint. Each IPC
 * event is parsed with FromEventData and ignored if parsing fails. Every method returns false, so
 * none of them reports a message as consumed.
 */
using AddinExpress.MSO;
using SybeNix.Event;
using SybeNix.Event.Events;

namespace SybeNix.Addin.Controller
{
    class UserController
    {
        /// <summary>
        /// Host module that owns the per-host ribbon methods. It is set once, in a constructor.
        /// </summary>
        private AddinModule module = null;

        /// <summary>
        /// Depends on AddinModule.CurrentInstance already being set when this constructor runs.
        /// </summary>
        public UserController() 
        {
            this.module = AddinModule.CurrentInstance;
        }

        internal UserController(AddinModule addinModule) 
        {
            this.module = addinModule;
        }

        /// <summary>
        /// IPC消息处理
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        internal bool OnServerMessage(SybeNix.Event.EventData message)
        {
            if (message.EventId == SybeNix.Event.Events.EventIds.EEventLogined)
            {
                EventLogined sendData = new EventLogined();
                if (sendData.FromEventData(message))
                {
                    // A host other than the three listed matches no case, and the event is
                    // dropped.
                    switch (this.module.HostType)
                    {
                        case ADXOfficeHostApp.ohaExcel: this.module.RibbonExcelLogined(sendData); break;
                        case ADXOfficeHostApp.ohaWord: this.module.RibbonWordLogined(sendData); break;
                        case ADXOfficeHostApp.ohaPowerPoint: this.module.RibbonLogined(sendData); break;
                    }
                }
            }
            else if (message.EventId == SybeNix.Event.Events.EventIds.EEventLoginout)
            {
                EventLoginout sendData = new EventLoginout();
                if (sendData.FromEventData(message))
                {
                    switch (this.module.HostType)
                    {
                        case ADXOfficeHostApp.ohaExcel: this.module.RibbonExcelLoginout(sendData); break;
                        case ADXOfficeHostApp.ohaWord: this.module.RibbonWordLoginout(sendData); break;
                        case ADXOfficeHostApp.ohaPowerPoint: this.module.RibbonLoginout(sendData); break;
                    }
                }
            }
            else if (message.EventId == SybeNix.Event.Events.EventIds.EEventUpdateUserInfo)
            {
                EventUpdateUserInfo sendData = new EventUpdateUserInfo();
                if (sendData.FromEventData(message))
                {
                    switch (this.module.HostType)
                    {
                        case ADXOfficeHostApp.ohaExcel: this.module.RibbonExcelUpdateUserInfo(sendData); break;
                        case ADXOfficeHostApp.ohaWord: this.module.RibbonWordUpdateUserInfo(sendData); break;
                        case ADXOfficeHostApp.ohaPowerPoint: this.module.RibbonUpdateUserInfo(sendData); break;
                    }
                }
            }
            else if (message.EventId == SybeNix.Event.Events.EventIds.EEventOffline)
            {
                // Unlike the other events, the offline handlers are called without the parsed
                // event object.
                EventOffline sendData = new EventOffline();
                if (sendData.FromEventData(message))
                {
                    switch (this.module.HostType)
                    {
                        case ADXOfficeHostApp.ohaExcel: this.module.RibbonExcelOffline(); break;
                        case ADXOfficeHostApp.ohaWord: this.module.RibbonWordOffline(); break;
                        case ADXOfficeHostApp.ohaPowerPoint: this.module.RibbonOffline(); break;
                    }
                }
            }
            // Returns false even for recognized events.
            return false;
        }

        /// <summary>
        /// 登录退出
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        internal bool OnRibbonActionCommon(AddinExpress.MSO.IRibbonControl control)
        {
            // Converts the control id string to a ribbon id. Only the logout menu item acts, and
            // it always calls the PowerPoint logout method with a null event, whatever the host.
            if (Ribbon.RibbonIds.NameToId(control.Id) == Ribbon.RibbonIds.RibbonMenu_Logout)
            {
                this.module.RibbonLoginout(null);
            }

            return false;
        }

        /// <summary>
        /// OnConnected 上线
        /// </summary>
        /// <returns></returns>
        internal bool OnConnected()
        {
            // Does nothing on connect and returns false.
            return false;
        }

        /// <summary>
        /// 离线
        /// </summary>
        /// <returns></returns>
        internal bool OnDisconnected()
        {
            // Each host application the module exposes is logged out with a null event. The checks
            // are independent, so more than one logout can run.
            if (this.module.PptApp != null)
            {
                this.module.RibbonLoginout(null);
            }

            if (this.module.WordApp != null)
            {
                this.module.RibbonWordLoginout(null);
            }

            if (this.module.ExcelApp != null)
            {
                this.module.RibbonExcelLoginout(null);
            }

            return false;
        }
    }
}
