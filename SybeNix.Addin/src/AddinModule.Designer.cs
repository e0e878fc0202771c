namespace SybeNix.Addin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using AddinExpress.MSO;
    using SybeNix.Addin.App;
    using SybeNix.Addin.Properties;
    using SybeNix.Event.Events;
    using AddinExpress.XL;
    using AddinExpress.WD;
    using System.Reflection;

    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        private string m_processName = "";
        private string m_officeVer = "";
        public IRibbonUI Ribbon { get; set; }
        public ADXPowerPointAppEvents PptEvents { get; set; }

        private List<ADXRibbonButton> _ribbonMores = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonMores2 = new List<ADXRibbonButton>();

        private List<ADXRibbonButton> _ribbonInsertMaterialMores = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonDesignMores = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonHotWord_ppt = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonPptMoresTools = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonPptMoresLiners = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonStartMenuPptMoresLiners = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonCusteomMenuPptMoresLiners = new List<ADXRibbonButton>();


        private List<ADXRibbonButton> _ribbonWordResMores = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonWordResDesignMores = new List<ADXRibbonButton>();

        private List<ADXRibbonButton> _ribbonWordMores = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonWordMores2 = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonHotWord_word = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonWordMoresTools = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonWordMoresLiners = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonStartMenuWordMoresLiners = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonCusteomMenuWordMoresLiners = new List<ADXRibbonButton>();
        
        private List<ADXRibbonButton> _ribbonExcelResMores = new List<ADXRibbonButton>();

        private List<ADXRibbonButton> _ribbonExcelMores = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonExcelMores2 = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonHotWord_excel = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonExcelMoresTools = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonExcelMoresLiners = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonStartMenuExcelMoresLiners = new List<ADXRibbonButton>();
        private List<ADXRibbonButton> _ribbonCusteomMenuExcelMoresLiners = new List<ADXRibbonButton>();


        public AddinModule()
        {
            CheckDelayShow();
            if (AppEnv.Disabled)
            {
                return;
            }
            stime = System.DateTime.Now;
            _appManager = new SybeNix.Addin.App.AppManager();
            initAddinEvent();

            Instance = this;
            System.Windows.Forms.Application.EnableVisualStyles();

            // This call is required by the AddIn Express Add-in Module.
            InitializeComponent();

            if(MenuDisHome()){
                // 插件Tab放到“开始”之前
                try
                {
                    RibbonTab_PowerPoint.InsertBeforeIdMso = "TabHome";
                    RibbonTab_Excel.InsertBeforeIdMso = "TabHome";
                    RibbonTab_Word.InsertBeforeIdMso = "TabHome";
                }
                catch (Exception)
                {
                }
            }
            else{
                //插件Tab放到“开始”之后
                try
                {
                    RibbonTab_PowerPoint.InsertAfterIdMso = "TabHome";
                    RibbonTab_Excel.InsertAfterIdMso = "TabHome";
                    RibbonTab_Word.InsertAfterIdMso = "TabHome";
                }
                catch (Exception)
                {
                }
            }
        }

        bool MenuDisHome()
        {
            try
            {
                string strKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\sybenix";
                var regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strKeyPath);
                var menuafter = regKey.GetValue("menuafter");
                Int32 nafter = Convert.ToInt32(menuafter);
                if (nafter == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            { 
                return false;
            }
        }

        private void initAddinEvent()
        {
            OnRibbonBeforeLoad += new ADXRibbonBeforeLoad_EventHandler(AddinModule_OnRibbonBeforeLoad);
            OnRibbonLoaded += new ADXRibbonLoaded_EventHandler(AddinModule_OnRibbonLoaded);
            OnError += new ADXError_EventHandler(AddinModule_OnError);
        }

        void AddinModule_OnRibbonBeforeLoad(object sender, AddinExpress.MSO.ADXRibbonBeforeLoadEventArgs e)
        {
            e.Xml = e.Xml.Replace("getLabel_Callback", "AddinModule_OnGetLable");


            if (WordApp != null)
            {
                // 修改插入选项卡位置至插入选项卡靠左侧，前四个位置
                e.Xml = e.Xml.Replace("insertBeforeMso=\"GroupImages\"", "insertBeforeMso=\"GroupInsertIllustrations\"");
            }
            // 监听各个按键的点击事件
            foreach (Component item in components.Components)
            {
                if (item.GetType() == typeof(ADXRibbonButton))
                {
                    (item as ADXRibbonButton).OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(OnPress);
                }
            }
        }

        public string AddinModule_OnGetLable(IRibbonControl control)
        {
            string id = control.Id;
            string o = this.getLabel_Callback(control);
            if (id.Contains("Ribbon_"))
            {
                return o == null ? "" : o;
            }

            return o;
        }

        private void AddinModule_OnRibbonLoaded(object sender, AddinExpress.MSO.IRibbonUI iRibbonUI)
        {
            this.Ribbon = iRibbonUI;
            _appManager.OnRibbonLoaded();
            SendLoadTime();
        }

        private void AddinModule_OnError(AddinExpress.MSO.ADXErrorEventArgs e)
        {
            e.Handled = true;
            try
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e.ADXError, "AddinModule_OnError");
            }
            catch (Exception)
            {
            }
        }

        private void SendLoadTime()
        {
            DateTime etime = System.DateTime.Now;
            SybeNix.Event.Events.EventLoadingTime evt = new SybeNix.Event.Events.EventLoadingTime();
            evt.Data.endtime = etime.ToString("yyyy:MM:dd HH:mm:ss ");
            evt.Data.starttime = stime.ToString("yyyy:MM:dd HH:mm:ss ");
            evt.Data.duration = (etime - stime).TotalMilliseconds.ToString();
            evt.Data.processName = m_processName;
            evt.Data.Officever = m_officeVer;
            evt.Send();
        }

        // Add-in Express automatic registration
        [ComRegisterFunction]
        public static void AddinRegister(Type t)
        {
            ADXRegister(t);
        }

        [ComUnregisterFunction]
        public static void AddinUnregister(Type t)
        {
            ADXUnregister(t);
        }
        public override void UninstallControls()
        {
            base.UninstallControls();
        }
        // Gives you the instance of the current module
        public static AddinModule CurrentInstance
        {
            get { return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule; }
        }
        public ADXAddinModule Instance { get; }
        
        private void CheckDelayShow()
        {
            try
            {
                string strKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\sybenix";
                var regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strKeyPath);
                var delayNow = regKey.GetValue("Delay");
                AppEnv.Disabled = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds) < Convert.ToInt64(delayNow);
            }
            catch (Exception)
            {
            }
            
        }


        public Microsoft.Office.Interop.PowerPoint.Application PptApp => this.HostApplication as Microsoft.Office.Interop.PowerPoint.Application;
        public Microsoft.Office.Interop.Excel.Application ExcelApp => this.HostApplication as Microsoft.Office.Interop.Excel.Application;
        public Microsoft.Office.Interop.Word.Application WordApp => this.HostApplication as Microsoft.Office.Interop.Word.Application;
        private void OnPress(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            _appManager.OnRibbonActionCommon(control);
            HideBibbon();
        }
        private void HideBibbon()
        {
            if (_appManager.IsHideMenu())
            {
                RibbonTab_PowerPoint.Visible = false;
            }
            else
            {
                RibbonTab_PowerPoint.Visible = true;
            }
        }

        private void RibbonInvalidateControl(string id)
        {
            if (Ribbon != null)
            {
                Ribbon.InvalidateControl(id);
            }
        }

        internal void RibbonExcelLoginout(EventLoginout evt)
        {
            this.RibbonInvalidateControl(this.RibbonGroup_Excel_Account1.Id);
            _appManager.SendRibbonActive();

            this.Ribbon_Excel_Login.Visible = true;
            this.Ribbon_Excel_Offline.Visible = false;
            this.Ribbon_Excel_User.Visible = false;
        }
        internal void RibbonWordLoginout(EventLoginout evt)
        {
            this.Ribbon_Word_Login.Visible = true;
            this.Ribbon_Word_Offline.Visible = false;
            this.Ribbon_Word_User.Visible = false;
            this.RibbonInvalidateControl(this.RibbonGroup_Word_Account.Id);
            _appManager.SendRibbonActive();
        }
        internal void RibbonLoginout(EventLoginout evt)
        {
            this.RibbonInvalidateControl(this.RibbonGroup_Account.Id);
            _appManager.SendRibbonActive();

            this.Ribbon_Login.Visible = true;
            this.Ribbon_Offline.Visible = false;
            this.Ribbon_User.Visible = false;
        }
        internal void RibbonOffline()
        {
            this.Ribbon_Login.Visible = false;
            this.Ribbon_Offline.Visible = true;
            this.Ribbon_User.Visible = false;
            this.RibbonInvalidateControl(this.RibbonGroup_Account.Id);
            _appManager.SendRibbonActive();
        }
        internal void RibbonWordOffline()
        {
            this.Ribbon_Word_Login.Visible = false;
            this.Ribbon_Word_Offline.Visible = true;
            this.Ribbon_Word_User.Visible = false;
            this.RibbonInvalidateControl(this.RibbonGroup_Word_Account.Id);
            _appManager.SendRibbonActive();
        }
        internal void RibbonExcelOffline()
        {
            this.RibbonInvalidateControl(this.RibbonGroup_Excel_Account1.Id);
            _appManager.SendRibbonActive();
            this.Ribbon_Excel_Offline.Visible = true;
            this.Ribbon_Excel_Login.Visible = false;
            this.Ribbon_Excel_User.Visible = false;
        }
        internal void RibbonWordUpdateUserInfo(EventUpdateUserInfo evt)
        {
            Ribbon_Word_Login.Visible = false;
            Ribbon_Word_Offline.Visible = false;

            string name = evt.Data.name.Length <= 8 ? evt.Data.name : evt.Data.name.Substring(0, 7) + "*..";
            Ribbon_Word_User.Caption = name;
            if (!ribbonUpdateAvatar(evt.Data.avatar, Ribbon_Word_User))
            {
                Ribbon_Word_User.Glyph = Resources.Ribbon_User;
            }
            Ribbon_Word_User.Visible = true;
            this.RibbonInvalidateControl(this.RibbonGroup_Word_Account.Id);
            Ribbon_Word_BuyVip.Caption = evt.Data.member_vip_status == 1 ? "会员续费" : "升级会员";
            _appManager.SendRibbonActive();
        }
        
        internal void RibbonExcelUpdateUserInfo(EventUpdateUserInfo evt)
        {
            string name = evt.Data.name.Length <= 8 ? evt.Data.name : evt.Data.name.Substring(0, 7) + "*..";
            Ribbon_Excel_User.Caption = name;

            if (!ribbonUpdateAvatar(evt.Data.avatar, Ribbon_Excel_User))
            {
                Ribbon_Excel_User.Glyph = Resources.Ribbon_User;
            }
            
            RibbonInvalidateControl(this.RibbonGroup_Excel_Account1.Id);
            Ribbon_Excel_BuyVip.Caption = evt.Data.member_vip_status == 1 ? "会员续费" : "升级会员";
            _appManager.SendRibbonActive();

            Ribbon_Excel_User.Visible = true;
            Ribbon_Excel_Login.Visible = false;
            Ribbon_Excel_Offline.Visible = false;
        }
        internal void RibbonUpdateUserInfo(EventUpdateUserInfo evt)
        {
            Ribbon_Login.Visible = false;
            Ribbon_Offline.Visible = false;

            string name = evt.Data.name.Length <= 8 ? evt.Data.name : evt.Data.name.Substring(0, 7) + "*..";
            Ribbon_User.Caption = name;
            if (!ribbonUpdateAvatar(evt.Data.avatar, Ribbon_User))
            {
                Ribbon_User.Glyph = Resources.Ribbon_User;
            }
            Ribbon_User.Visible = true;
            this.RibbonInvalidateControl(this.RibbonGroup_Account.Id);
            RibbonMenu_BuyVip.Caption = evt.Data.member_vip_status == 1 ? "会员续费" : "升级会员";
            _appManager.SendRibbonActive();
        }

        private bool ribbonUpdateAvatar(string strAvatar, ADXRibbonMenu userAvatar)
        {
            try
            {
                if (string.IsNullOrEmpty(strAvatar))
                {
                    return false;
                }
                System.IO.FileStream stream = new System.IO.FileStream(strAvatar, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Drawing.Image avatar;
                using (System.Drawing.Image loaded = System.Drawing.Image.FromStream(stream))
                {
                    avatar = new System.Drawing.Bitmap(loaded);
                }
                stream.Close();
                userAvatar.Glyph = avatar;
                return avatar.Width > 0 && avatar.Height > 0;
            }
            catch (Exception ex)
            {
                SybeNix.Common.LoggerCommon.Instance.Error(ex, "[AddinModule] Load avatar Image fail!");
                return false;
            }
        }

        internal void RibbonExcelLogined(EventLogined evt)
        {
            string name = evt.Data.name.Length <= 8 ? evt.Data.name : evt.Data.name.Substring(0, 7) + "*..";

            Ribbon_Excel_User.Caption = name;
            if (!ribbonUpdateAvatar(evt.Data.avatar, Ribbon_Excel_User))
            {
                Ribbon_Excel_User.Glyph = Resources.Ribbon_User;
            }
            RibbonInvalidateControl(this.RibbonGroup_Excel_Account1.Id);
            Ribbon_Excel_BuyVip.Caption = evt.Data.member_vip_status == 1 ? "会员续费" : "升级会员";
            _appManager.SendRibbonActive();

            Ribbon_Excel_User.Visible = true;
            Ribbon_Excel_Login.Visible = false;
            Ribbon_Excel_Offline.Visible = false;
        }
        internal void RibbonWordLogined(EventLogined evt)
        {
            Ribbon_Word_Login.Visible = false;
            Ribbon_Word_Offline.Visible = false;

            string name = evt.Data.name.Length <= 8 ? evt.Data.name : evt.Data.name.Substring(0, 7) + "*..";
            Ribbon_Word_User.Caption = name;
            if (!ribbonUpdateAvatar(evt.Data.avatar, Ribbon_Word_User))
            {
                Ribbon_Word_User.Glyph = Resources.Ribbon_User;
            }
            Ribbon_Word_User.Visible = true;
            this.RibbonInvalidateControl(this.RibbonGroup_Word_Account.Id);
            Ribbon_Word_BuyVip.Caption = evt.Data.member_vip_status == 1 ? "会员续费" : "升级会员";
            _appManager.SendRibbonActive();
        }
        internal void RibbonLogined(EventLogined evt)
        {
            Ribbon_Login.Visible = false;
            Ribbon_Offline.Visible = false;

            string name = evt.Data.name.Length <= 8 ? evt.Data.name : evt.Data.name.Substring(0, 7) + "*..";
            Ribbon_User.Caption = name;
            if (!ribbonUpdateAvatar(evt.Data.avatar, Ribbon_User))
            {
                Ribbon_User.Glyph = Resources.Ribbon_User;
            }
            Ribbon_User.Visible = true;

            if (Ribbon != null) {
                this.RibbonInvalidateControl(this.RibbonGroup_Account.Id);
            }
            RibbonMenu_BuyVip.Caption = evt.Data.member_vip_status == 1 ? "会员续费" : "升级会员";
            _appManager.SendRibbonActive();
        }

        public override IContainer GetContainer()
        {
            if (components == null)
            {
                components = new Container();
            }
            return components;
        }
    }
}
