/*
 * Sets up the add-in when a host application loads it, and later fills ribbon buttons from data
 * handed in by other code. At start-up the host type is stored in AppEnv, and that host's button
 * controls are gathered into ordered slot lists. The application manager is then initialized, the
 * Office-only buttons are shown or hidden, and when the major version is 16 a registry option is
 * reset and a new-page popup may be raised. Each Update method takes an event payload, hides or
 * resets its controls, and copies entry i's caption and image file onto slot i until either the
 * entries or the slots run out. Small helpers load each image and return false on an empty path or
 * any file or image error, so one bad entry leaves only its own slot unchanged.
 */
using AddinExpress.MSO;
using AddinExpress.PP;
using AddinExpress.WD;
using AddinExpress.XL;
using Microsoft.Win32;
using SybeNix.Module.Enum;
using SybeNix.Addin.App;
using SybeNix.Event.Events;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using SybeNix.Common;

namespace SybeNix.Addin
{
    /// <summary>
    ///   ADD-IN Express COM Add-in Module
    /// </summary>
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        #region 公共

        // 初始化head
        protected override void OnHostApplicationInitialized()
        {
            base.OnHostApplicationInitialized();


            base.OnHostApplicationInitialized();

            // When the add-in is disabled the method stops here, before any slot list is filled.
            // Every later Update method then finds empty lists, and its fill loop breaks at index
            // 0 without touching a slot.
            if (AppEnv.Disabled)
                return;

            //获取程序加载的宿主环境
            if (HostType ==ADXOfficeHostApp.ohaWord)
                AppEnv.HostType = OfficeHostEnum.Word;
            else if (HostType == ADXOfficeHostApp.ohaPowerPoint )
                AppEnv.HostType = OfficeHostEnum.PowerPoint;
            else if (HostType == ADXOfficeHostApp.ohaExcel )
                AppEnv.HostType = OfficeHostEnum.Excel;
            else
                AppEnv.HostType = OfficeHostEnum.Unknown;
            // 设置功能按钮表格
            if (AppEnv.HostType == OfficeHostEnum.PowerPoint)
            {
                // Each Update method pairs data entry i with list element i, so the order of these
                // Add calls decides which button shows which entry. This list has six slots, so at
                // most six entries can appear.
                _ribbonMores.Add(Ribbon_More1); //自定义添加功能插槽
                _ribbonMores.Add(Ribbon_More2);
                _ribbonMores.Add(Ribbon_More3);
                _ribbonMores.Add(Ribbon_More4);
                _ribbonMores.Add(Ribbon_More5);
                _ribbonMores.Add(Ribbon_More6);

                // _ribbonMores2 holds a single slot, so RibbonUpdateRibbonMore2 fills only from
                // the first entry.
                _ribbonMores2.Add(Ribbon2_More1);

                // Fourteen design slots: More1 to More6, then More11 to More18. List index 6
                // therefore maps to Ribbon_Design_More11, not to a More7.
                _ribbonDesignMores.Add(Ribbon_Design_More1);
                _ribbonDesignMores.Add(Ribbon_Design_More2);  //设计-应用最近使用
                _ribbonDesignMores.Add(Ribbon_Design_More3);
                _ribbonDesignMores.Add(Ribbon_Design_More4);
                _ribbonDesignMores.Add(Ribbon_Design_More5);
                _ribbonDesignMores.Add(Ribbon_Design_More6);

                _ribbonDesignMores.Add(Ribbon_Design_More11); //进入在线市场（设计-1）入口
                _ribbonDesignMores.Add(Ribbon_Design_More12);  //进入在线市场（设计-2-自定义）入口
                _ribbonDesignMores.Add(Ribbon_Design_More13);
                _ribbonDesignMores.Add(Ribbon_Design_More14);
                _ribbonDesignMores.Add(Ribbon_Design_More15);
                _ribbonDesignMores.Add(Ribbon_Design_More16);
                _ribbonDesignMores.Add(Ribbon_Design_More17);
                _ribbonDesignMores.Add(Ribbon_Design_More18);

                // Seven hot-word slots: HotWord01 to HotWord03 come first, so list index 3 is
                // Ribbon_HotWord1.
                _ribbonHotWord_ppt.Add(Ribbon_HotWord01);
                _ribbonHotWord_ppt.Add(Ribbon_HotWord02);
                _ribbonHotWord_ppt.Add(Ribbon_HotWord03);

                _ribbonHotWord_ppt.Add(Ribbon_HotWord1);  //热词向页面内部添加
                _ribbonHotWord_ppt.Add(Ribbon_HotWord2);
                _ribbonHotWord_ppt.Add(Ribbon_HotWord3);
                _ribbonHotWord_ppt.Add(Ribbon_HotWord4);  //大纲查看的位置

                //增加
                _ribbonPptMoresTools.Add(ribbonb_MoreTool1);
                // Six tool slots, filled by RibbonUpdateMoreTools. ribbonb_MoreTool1, added just
                // above, is index 0.
                _ribbonPptMoresTools.Add(ribbonb_MoreTool2);
                _ribbonPptMoresTools.Add(ribbonb_MoreTool3);
                _ribbonPptMoresTools.Add(ribbonb_MoreTool4);
                _ribbonPptMoresTools.Add(ribbonb_MoreTool5);
                _ribbonPptMoresTools.Add(ribbonb_MoreTool6);
                //增加
                _ribbonPptMoresLiners.Add(Menu_RBtn_MoreLiner1);
                // Five liner slots, filled by the first pass of RibbonUpdateMoreLiners.
                // Menu_RBtn_MoreLiner1, added just above, is index 0.
                _ribbonPptMoresLiners.Add(Menu_RBtn_MoreLiner2);
                _ribbonPptMoresLiners.Add(Menu_RBtn_MoreLiner3);
                _ribbonPptMoresLiners.Add(Menu_RBtn_MoreLiner4);
                _ribbonPptMoresLiners.Add(Menu_RBtn_MoreLiner5);

                // The same Start_Menu_RBtn_MoreLiner buttons are also put in the Word and Excel
                // start-menu lists. Only one host branch runs per load, so only one of those lists
                // holds them at a time.
                _ribbonStartMenuPptMoresLiners.Add(Start_Menu_RBtn_MoreLiner1);
                _ribbonStartMenuPptMoresLiners.Add(Start_Menu_RBtn_MoreLiner2);
                _ribbonStartMenuPptMoresLiners.Add(Start_Menu_RBtn_MoreLiner3);
                _ribbonStartMenuPptMoresLiners.Add(Start_Menu_RBtn_MoreLiner4);
                _ribbonStartMenuPptMoresLiners.Add(Start_Menu_RBtn_MoreLiner5);

                // The PowerPoint custom-menu list uses its own Menu_RBtn_PPT_MoreLiner buttons and
                // is filled by the third pass of RibbonUpdateMoreLiners.
                _ribbonCusteomMenuPptMoresLiners.Add(Menu_RBtn_PPT_MoreLiner1);
                _ribbonCusteomMenuPptMoresLiners.Add(Menu_RBtn_PPT_MoreLiner2);
                _ribbonCusteomMenuPptMoresLiners.Add(Menu_RBtn_PPT_MoreLiner3);
                _ribbonCusteomMenuPptMoresLiners.Add(Menu_RBtn_PPT_MoreLiner4);
                _ribbonCusteomMenuPptMoresLiners.Add(Menu_RBtn_PPT_MoreLiner5);
            }
            else if (AppEnv.HostType == OfficeHostEnum.Word)
            {   
                // Word gets six main slots in display order, matched to data entries by index.
                _ribbonWordMores.Add(Ribbon_Word_More11); //自定义添加功能插槽
                _ribbonWordMores.Add(Ribbon_Word_More12);
                _ribbonWordMores.Add(Ribbon_Word_More13);
                _ribbonWordMores.Add(Ribbon_Word_More14);
                _ribbonWordMores.Add(Ribbon_Word_More15);
                _ribbonWordMores.Add(Ribbon_Word_More16);

                // Only one slot, so RibbonWordUpdateRibbonMore2 fills it from the first entry
                // only.
                _ribbonWordMores2.Add(Ribbon2_Word_More11);

                // Fourteen Word design slots: More1 to More6, then More10 to More17. Here index 6
                // maps to Ribbon_Word_Design_More10, unlike PowerPoint and Excel, where it maps to
                // More11.
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More1);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More2);  //设计-应用最近使用
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More3);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More4);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More5);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More6);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More10); //进入在线市场（设计-0）入口
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More11); //进入在线市场（设计-1）入口
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More12);  //进入在线市场（设计-2-自定义）入口
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More13);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More14);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More15);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More16);
                _ribbonWordResDesignMores.Add(Ribbon_Word_Design_More17);
   

                // Seven Word hot-word slots. The three HotWord0x buttons take indexes 0 to 2.
                _ribbonHotWord_word.Add(Ribbon_Word_HotWord01);
                _ribbonHotWord_word.Add(Ribbon_Word_HotWord02);
                _ribbonHotWord_word.Add(Ribbon_Word_HotWord03);
                _ribbonHotWord_word.Add(Ribbon_Word_HotWord1);  //热词向页面内部添加
                _ribbonHotWord_word.Add(Ribbon_Word_HotWord2);
                _ribbonHotWord_word.Add(Ribbon_Word_HotWord3);
                _ribbonHotWord_word.Add(Ribbon_Word_HotWord4);  

                //增加
                _ribbonWordMoresTools.Add(ribbonb_Word_MoreTool1);
                // Six Word tool slots, filled by RibbonUpdateWordMoreTools. The first of them is
                // added on the line above.
                _ribbonWordMoresTools.Add(ribbonb_Word_MoreTool2);
                _ribbonWordMoresTools.Add(ribbonb_Word_MoreTool3);
                _ribbonWordMoresTools.Add(ribbonb_Word_MoreTool4);
                _ribbonWordMoresTools.Add(ribbonb_Word_MoreTool5);
                _ribbonWordMoresTools.Add(ribbonb_Word_MoreTool6);

                //增加
                _ribbonWordMoresLiners.Add(Menu_RBtn_Word_MoreLiner1);
                // Five Word liner slots for the first pass of RibbonUpdateWordMoreLiners.
                _ribbonWordMoresLiners.Add(Menu_RBtn_Word_MoreLiner2);
                _ribbonWordMoresLiners.Add(Menu_RBtn_Word_MoreLiner3);
                _ribbonWordMoresLiners.Add(Menu_RBtn_Word_MoreLiner4);
                _ribbonWordMoresLiners.Add(Menu_RBtn_Word_MoreLiner5);

                // These are the same start-menu buttons the PowerPoint and Excel branches use.
                _ribbonStartMenuWordMoresLiners.Add(Start_Menu_RBtn_MoreLiner1);
                _ribbonStartMenuWordMoresLiners.Add(Start_Menu_RBtn_MoreLiner2);
                _ribbonStartMenuWordMoresLiners.Add(Start_Menu_RBtn_MoreLiner3);
                _ribbonStartMenuWordMoresLiners.Add(Start_Menu_RBtn_MoreLiner4);
                _ribbonStartMenuWordMoresLiners.Add(Start_Menu_RBtn_MoreLiner5);

                // The Word custom-menu list takes Menu_RBtn_MoreLiner1 to 5, the buttons that the
                // PowerPoint branch puts in its main liner list. RibbonUpdateWordMoreLiners writes
                // to them in its third pass.
                _ribbonCusteomMenuWordMoresLiners.Add(Menu_RBtn_MoreLiner1);
                _ribbonCusteomMenuWordMoresLiners.Add(Menu_RBtn_MoreLiner2);
                _ribbonCusteomMenuWordMoresLiners.Add(Menu_RBtn_MoreLiner3);
                _ribbonCusteomMenuWordMoresLiners.Add(Menu_RBtn_MoreLiner4);
                _ribbonCusteomMenuWordMoresLiners.Add(Menu_RBtn_MoreLiner5);
            }
            else if (AppEnv.HostType == OfficeHostEnum.Excel)
            {
               
                // 不作为
                adxRCheckBox_IndicationEqualCell.Pressed = false;
                // The equal-cell check box is cleared just before this. The Excel design list has
                // fourteen slots: More1 to More6, then More11 to More18.
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More1);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More2);  //设计-应用最近使用
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More3);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More4);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More5);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More6);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More11); //进入在线市场（设计-1）入口
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More12);  //进入在线市场（设计-2-自定义）入口
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More13);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More14);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More15);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More16);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More17);
                _ribbonExcelResMores.Add(Ribbon_Excel_Design_More18);

                // Six Excel main slots. The single _ribbonExcelMores2 slot follows, so
                // RibbonExcelUpdateRibbonMore2 fills only from the first entry.
                _ribbonExcelMores.Add(Ribbon_Excel_More11); //自定义添加功能插槽
                _ribbonExcelMores.Add(Ribbon_Excel_More12);
                _ribbonExcelMores.Add(Ribbon_Excel_More13);
                _ribbonExcelMores.Add(Ribbon_Excel_More14);
                _ribbonExcelMores.Add(Ribbon_Excel_More15);
                _ribbonExcelMores.Add(Ribbon_Excel_More16);
                _ribbonExcelMores2.Add(Ribbon2_Excel_More11);

                // Seven Excel hot-word slots, with the three HotWord0x buttons first.
                _ribbonHotWord_excel.Add(Ribbon_Excel_HotWord01);
                _ribbonHotWord_excel.Add(Ribbon_Excel_HotWord02);
                _ribbonHotWord_excel.Add(Ribbon_Excel_HotWord03);
                _ribbonHotWord_excel.Add(Ribbon_Excel_HotWord1);  //热词向页面内部添加
                _ribbonHotWord_excel.Add(Ribbon_Excel_HotWord2);
                _ribbonHotWord_excel.Add(Ribbon_Excel_HotWord3);
                _ribbonHotWord_excel.Add(Ribbon_Excel_HotWord4);  

                //增加
                _ribbonExcelMoresTools.Add(ribbonb_Excel_MoreTool1);
                // Six Excel tool slots, filled by RibbonUpdateExcelMoreTools. The first of them is
                // added on the line above.
                _ribbonExcelMoresTools.Add(ribbonb_Excel_MoreTool2);
                _ribbonExcelMoresTools.Add(ribbonb_Excel_MoreTool3);
                _ribbonExcelMoresTools.Add(ribbonb_Excel_MoreTool4);
                _ribbonExcelMoresTools.Add(ribbonb_Excel_MoreTool5);
                _ribbonExcelMoresTools.Add(ribbonb_Excel_MoreTool6);

                //增加
                _ribbonExcelMoresLiners.Add(Menu_RBtn_Excel_MoreLiner1);
                // Five Excel liner slots.
                _ribbonExcelMoresLiners.Add(Menu_RBtn_Excel_MoreLiner2);
                _ribbonExcelMoresLiners.Add(Menu_RBtn_Excel_MoreLiner3);
                _ribbonExcelMoresLiners.Add(Menu_RBtn_Excel_MoreLiner4);
                _ribbonExcelMoresLiners.Add(Menu_RBtn_Excel_MoreLiner5);

                // These are the same shared start-menu buttons as in the other two branches.
                _ribbonStartMenuExcelMoresLiners.Add(Start_Menu_RBtn_MoreLiner1);
                _ribbonStartMenuExcelMoresLiners.Add(Start_Menu_RBtn_MoreLiner2);
                _ribbonStartMenuExcelMoresLiners.Add(Start_Menu_RBtn_MoreLiner3);
                _ribbonStartMenuExcelMoresLiners.Add(Start_Menu_RBtn_MoreLiner4);
                _ribbonStartMenuExcelMoresLiners.Add(Start_Menu_RBtn_MoreLiner5);

                // Like the Word branch, the Excel custom-menu list takes Menu_RBtn_MoreLiner1 to
                // 5.
                _ribbonCusteomMenuExcelMoresLiners.Add(Menu_RBtn_MoreLiner1);
                _ribbonCusteomMenuExcelMoresLiners.Add(Menu_RBtn_MoreLiner2);
                _ribbonCusteomMenuExcelMoresLiners.Add(Menu_RBtn_MoreLiner3);
                _ribbonCusteomMenuExcelMoresLiners.Add(Menu_RBtn_MoreLiner4);
                _ribbonCusteomMenuExcelMoresLiners.Add(Menu_RBtn_MoreLiner5);
            }

            // Runs for every host type, including Unknown, where no slot list was filled. If the
            // manager's start-up leads into any Update method, the lists are already in place.
            _appManager.OnHostApplicationInitialized();

            // Process.ToString() gives the type name followed by the process name in parentheses.
            // The substring tests below run, case-sensitively, against that whole text, not
            // against a bare executable name.
            String processName = (System.Diagnostics.Process.GetCurrentProcess()).ToString();

            // For Word, a text containing "wps" records "wps.exe" and leaves bOffice as it was.
            // Otherwise bOffice is set true and "word.exe" is recorded. m_officeVer is set before
            // MenuPro reads bOffice.
            if (WordApp != null)
            {

                if (processName.Contains("wps"))
                {
                    processName = "wps.exe";

                }
                else
                {
                    bOffice = true;
                    processName = "word.exe";
                }
                m_officeVer = WordApp.Version;
                MenuPro();
            }
            // Makes the same choice for Excel, testing for "et". processName may already have been
            // replaced above if the Word object was also set.
            if (ExcelApp != null)
            {
                if (processName.Contains("et"))
                {
                    processName = "et.exe";

                }
                else
                {
                    bOffice = true;
                    processName = "excel.exe";
                }

                m_officeVer = ExcelApp.Version;
                MenuPro();
            }
            // Makes the same choice for PowerPoint, testing for "wpp".
            if (PptApp != null)
            {
                if (processName.Contains("wpp"))
                {
                    processName = "wpp.exe";
                }
                else
                {
                    bOffice = true;
                    processName = "powerpoint.exe";
                }
                m_officeVer = PptApp.Version;
                MenuPro();
            }

            // Holds the short name chosen above, or the full ToString text when none of the three
            // host objects is set.
            m_processName = processName;
            // Runs last because it reads AppEnv.HostType, which is set at the top of this method.
            PupDlg();
        }
        /// <summary>
        /// For each host object that is set, sets the visibility of that host's PDF, mobile-image
        /// and activation buttons (plus the PowerPoint send button) to bOffice. bOffice is set true
        /// only on the branches whose name test fails, so on the others these buttons follow
        /// whatever value bOffice already held.
        /// </summary>
        private void MenuPro()
        {
            if (PptApp != null)
            {
                Ribbon_OfficeActive.Visible = bOffice;
                ppt_Send_wx.Visible = bOffice;
                Ribbon_PPT_InsertMobileImage.Visible = bOffice;
                Ribbon_PPT_PDFConvert.Visible = bOffice;
                Ribbon_PPT_PDFManage.Visible = bOffice;
                RibbonButton_PPT_PDF.Visible = bOffice;
            }

            if (WordApp != null)
            {
                Ribbon_Word_PDFConvert.Visible = bOffice;
                Ribbon_Word_PDFManage.Visible = bOffice;
                RibbonButton_Word_PDF.Visible = bOffice;
                Ribbon_Word_InsertMobileImage.Visible = bOffice;
                Ribbon_Word_OfficeActive.Visible = bOffice;
            }

            if (ExcelApp != null)
            {
                Ribbon_Excel_PDFConvert.Visible = bOffice;
                Ribbon_Excel_PDFManage.Visible = bOffice;
                Ribbon_Excel_PDF.Visible = bOffice;
                Ribbon_Excel_InsertMobileImage.Visible = bOffice;
                Ribbon_Excel_OfficeActive.Visible = bOffice;
            }
        }
        /// <summary>
        /// Does anything only when HostMajorVersion is 16. Every other version skips both the
        /// registry change and the popup.
        /// </summary>
        private void PupDlg()
        {

            if (HostMajorVersion == 16)
            {
                if (AppEnv.HostType == OfficeHostEnum.Word)
                {
                    // The host name becomes a registry path segment, so each string here must
                    // match that host's folder under Office\16.0.
                    ModiOfficeFirstRun("Word");
                }
                else if (AppEnv.HostType == OfficeHostEnum.Excel)
                {
                    ModiOfficeFirstRun("Excel");
                }
                else if (AppEnv.HostType == OfficeHostEnum.PowerPoint)
                {
                    ModiOfficeFirstRun("PowerPoint");
                }
                // GetCommandLineArgs always returns the program path as its first element. A count
                // of 1 therefore means the host was started with no arguments, and only then is
                // the new-page popup requested.
                if (Environment.GetCommandLineArgs().Count() == 1)
                {
                    _appManager.OnPopNewPage();
                }
                
            }

        }
        /// <summary>
        /// 首次启动关闭
        /// </summary>
        /// <param name="officeType"></param>
        private void ModiOfficeFirstRun(string officeType)
        {
            // Any exception is swallowed so start-up carries on. This includes OpenSubKey
            // returning null for a missing Options key, which makes the GetValue call throw.
            try
            {
                // For "Excel" this gives SOFTWARE\Microsoft\Office\16.0\Excel\Options, which is
                // opened under HKEY_CURRENT_USER.
                string subKey = string.Format("SOFTWARE\\Microsoft\\Office\\16.0\\{0}\\Options", officeType);
                // The key is opened writable because SetValue below needs write access.
                RegistryKey optionKey = Registry.CurrentUser.OpenSubKey(subKey, true);
                object regDisableBootToOffice = optionKey.GetValue("DisableBootToOfficeStart");
                // When the value does not exist, nothing is created.
                if (regDisableBootToOffice == null)
                {
                    return;
                }
                // Only a value of 1 is changed, so 0 or 2 stays as it is. A non-numeric string
                // makes Convert throw into the empty catch.
                if (Convert.ToInt32(regDisableBootToOffice) == 1)
                {
                    // Passing an int makes SetValue store a DWORD of 0.
                    optionKey.SetValue("DisableBootToOfficeStart", 0);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region PPT
        #region 首页更多功能
        /// <summary>
        /// Every slot and the shared insert group are hidden first, so entries dropped since the
        /// last call disappear. A null payload or list returns from inside the try and leaves the
        /// group hidden. Otherwise the group is shown again, even when no slot could be filled.
        /// </summary>
        internal void RibbonUpdateRibbonMore2(RibbonMore2 obj)
        {
            foreach (var more in _ribbonMores2)
            {
                more.Visible = false;
            }
            Ribbon2_Insert_Group1.Visible = false;
            // An exception while reading the entries ends the fill loop early. The slots not yet
            // reached stay hidden, and execution falls through to show the group.
            try
            {
                if (obj == null || obj.Data.data == null)
                {
                    return;
                }
                int num = 0;

                // PowerPoint has one slot here, so with three entries index 0 is filled and the
                // loop breaks at i = 1.
                for (int i = 0; i < obj.Data.data.Count; ++i)
                {
                    if (i >= _ribbonMores2.Count)
                    {
                        break;
                    }

                    if (updateMoreButton2(_ribbonMores2[i], obj.Data.data[i]))
                    {
                        ++num;
                    }
                }
            }
            catch
            {
            }

            // Reached after the loop or after a caught exception, but not after the early return
            // above.
            Ribbon2_Insert_Group1.Visible = true;
            //插入页相关的几个
            try
            {
                // Ribbon2_Insert_More1 mirrors entry 0. This second try keeps a failure in reading
                // the entries from escaping, as the first one does. An empty list leaves the
                // button as it was.
                if (obj.Data.data.Count > 0)
                {
                    updateMoreButton2(Ribbon2_Insert_More1, obj.Data.data[0]);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 设计
        /// <summary>
        /// Hides all slots, then fills from the payload. There is no try because updateMoreButton
        /// catches its own errors. Example: with two entries where the second has an empty
        /// popup_picture_path, slot 0 is shown and slots 1 to 5 stay hidden.
        /// </summary>
        internal void RibbonUpdateRibbonMore(RibbonMore obj)
        {
            foreach (var more in _ribbonMores)
            {
                more.Visible = false;
            }
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            int num = 0;

            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonMores.Count)
                {
                    break;
                }

                if (updateMoreButton(_ribbonMores[i], obj.Data.data[i]))
                {
                    ++num;
                }
            }
        }
        /// <summary>
        /// Returns true only after the glyph, caption and visibility have all been set. The caller
        /// relies on false to leave the slot hidden.
        /// </summary>
        private bool updateMoreButton(ADXRibbonButton ribbon, EventRibbonMore.TagData._Data data)
        {
            if (string.IsNullOrEmpty(data.popup_picture_path))
            {
                return false;
            }

            try
            {
                // The image comes from popup_picture_path, read through a stream that is closed
                // once the image is decoded. A missing file or an undecodable image goes to the
                // catch and returns false.
                FileStream fs = new FileStream(data.popup_picture_path, FileMode.Open, FileAccess.Read);
                System.Drawing.Image img = System.Drawing.Image.FromStream(fs);
                fs.Close();
                ribbon.Glyph = img;
                // The caption text comes from popup_btn_font.
                ribbon.Caption = data.popup_btn_font;
                ribbon.Visible = true;
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
        #endregion
        #region 顶部菜单栏左边区域 (默认左上角的小红书1)
        /// <summary>
        /// Only the first icon path is used, and any further paths are ignored. Invalidate asks the
        /// ribbon to redraw the control with its new glyph and caption.
        /// </summary>
        private bool updateChatButton(ADXRibbonButton ribbon, EventRibbonChatGpt.TagData._Data data)
        {
            if (data.icon == null || data.icon.Count == 0)
            {
                return false;
            }

            try
            {
                FileStream fs = new FileStream(data.icon[0], FileMode.Open, FileAccess.Read);
                System.Drawing.Image img = System.Drawing.Image.FromStream(fs);
                fs.Close();
                ribbon.Glyph = img;
                ribbon.Caption = data.title;
                ribbon.Visible = true;
                ribbon.Invalidate();
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// Only the first entry is used, and only when its bInvalue is true. The PowerPoint side
        /// button is updated whatever the result, while the insert AI group is shown only if the
        /// insert button's update succeeds. An entry with bInvalue false leaves both hidden.
        /// </summary>
        internal void RibbonUpdatechat(RibbonChatGpt obj)
        {
            adxRibbonButton_ppt_OpenSide.Visible = false;
            adxRibbonGroup_Insert_ai.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            if (obj.Data.data.Count > 0)
            {
                if (obj.Data.data[0].bInvalue)
                {
                    updateChatButton(adxRibbonButton_ppt_OpenSide, obj.Data.data[0]);
                    // The same entry feeds a second button, and its success alone decides the
                    // group's visibility.
                    if (updateChatButton(adxRibbonButton_Insert_OpenSide, obj.Data.data[0]))
                    {
                        adxRibbonGroup_Insert_ai.Visible = true;
                    }
                }
            }
        }
        #endregion

        #region 更多文档
        /// <summary>
        /// The split button is hidden first and shown again only when at least one slot was filled.
        /// The slot buttons themselves are not hidden first. Example: eight entries against six
        /// slots fill at most indexes 0 to 5; if every icon fails to load, the split button stays
        /// hidden.
        /// </summary>
        internal void RibbonUpdateMoreTools(RibbonMoreToolsFuncs obj)
        {
            adxRibbonSplitButton_moreTool.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            if (obj.Data.data.Count > 0)
            {
                int num = 0;
             
                for (int i = 0; i < obj.Data.data.Count; ++i)
                {
                    if (i >= _ribbonPptMoresTools.Count)
                    {
                        break;
                    }

                    if (updateMoreToolsButton(_ribbonPptMoresTools[i], obj.Data.data[i]))
                    {
                        ++num;
                    }
                }
                // num counts the slots whose image and caption were set.
                if (num > 0)
                {
                    adxRibbonSplitButton_moreTool.Visible = true;
                }
            }
        }
        /// <summary>
        /// Same steps as RibbonUpdateMoreTools, using the Word tool slots and the Word split
        /// button.
        /// </summary>
        internal void RibbonUpdateWordMoreTools(RibbonMoreToolsFuncs obj)
        {
            adxRibbonSplitButton_moreTool_Word.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            if (obj.Data.data.Count > 0)
            {
                int num = 0;
                for (int i = 0; i < obj.Data.data.Count; ++i)
                {
                    if (i >= _ribbonWordMoresTools.Count)
                    {
                        break;
                    }

                    if (updateMoreToolsButton(_ribbonWordMoresTools[i], obj.Data.data[i]))
                    {
                        ++num;
                    }
                }
                if (num > 0)
                {
                    adxRibbonSplitButton_moreTool_Word.Visible = true;
                }
            }
        }
        /// <summary>
        /// Same steps again, using the Excel tool slots and the Excel split button.
        /// </summary>
        internal void RibbonUpdateExcelMoreTools(RibbonMoreToolsFuncs obj)
        {
            adxRibbonSplitButton_moreTool_Excel.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            if (obj.Data.data.Count > 0)
            {
                int num = 0;
                for (int i = 0; i < obj.Data.data.Count; ++i)
                {
                    if (i >= _ribbonExcelMoresTools.Count)
                    {
                        break;
                    }

                    if (updateMoreToolsButton(_ribbonExcelMoresTools[i], obj.Data.data[i]))
                    {
                        ++num;
                    }
                }
                if (num > 0)
                {
                    adxRibbonSplitButton_moreTool_Excel.Visible = true;
                }
            }
        }
        /// <summary>
        /// Works like updateChatButton, but for tool entries: the first icon path gives the glyph
        /// and the title gives the caption.
        /// </summary>
        private bool updateMoreToolsButton(ADXRibbonButton ribbon, EventMoreToolsFuncs.TagData._Data data)
        {
            if (data.icon == null || data.icon.Count == 0)
            {
                return false;
            }

            try
            {
                FileStream fs = new FileStream(data.icon[0], FileMode.Open, FileAccess.Read);
                System.Drawing.Image img = System.Drawing.Image.FromStream(fs);
                fs.Close();
                ribbon.Glyph = img;
                ribbon.Caption = data.title;
                ribbon.Visible = true;
                ribbon.Invalidate();
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// Takes the title and image path directly and has no empty check. A null or empty path
        /// makes FileStream throw into the catch, and the method returns false.
        /// </summary>
        private bool updateMoreToolsButton2(ADXRibbonButton ribbon,  string strTitle, string strIconPath)
        {
           

            try
            {
                FileStream fs = new FileStream( strIconPath, FileMode.Open, FileAccess.Read);
                System.Drawing.Image img = System.Drawing.Image.FromStream(fs);
                fs.Close();
                ribbon.Glyph = img;
                ribbon.Caption = strTitle;
                ribbon.Visible = true;
                ribbon.Invalidate();
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
        #endregion

        #region 页面中公式功能菜单栏
        /// <summary>
        /// Makes three passes over the same entries, into the main, start-menu and custom-menu
        /// liner lists. Each pass stops at its own list's length of five. Nothing is hidden first,
        /// so a slot beyond the new entry count keeps its earlier state. Example: with seven
        /// entries, each pass fills indexes 0 to 4.
        /// </summary>
        internal void RibbonUpdateMoreLiners(RibbonMoreLinersFuncs obj)
        {
           
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            if (obj.Data.data.Count <= 0)
            {
                return;
            }
            int num = 0;
            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonPptMoresLiners.Count)
                {
                    break;
                }

                // An entry with no icons leaves its slot unchanged. Slot i always pairs with entry
                // i, so skipping an entry does not shift the later ones.
                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonPptMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ++num;
                    }
                }
            }

            // The second pass puts the same entries on the start-menu buttons.
            num = 0;
            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonStartMenuPptMoresLiners.Count)
                {
                    break;
                }

                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonStartMenuPptMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ++num;
                    }
                }
            }

            // The third pass fills the PowerPoint custom-menu buttons.
            num = 0;
            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonCusteomMenuPptMoresLiners.Count)
                {
                    break;
                }
                            
                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonCusteomMenuPptMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ++num;
                    }
                }
            }
        }

        /// <summary>
        /// Same three passes as RibbonUpdateMoreLiners, over the Word main, start-menu and
        /// custom-menu lists.
        /// </summary>
        internal void RibbonUpdateWordMoreLiners(RibbonMoreLinersFuncs obj)
        {
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            if (obj.Data.data.Count <= 0)
            {
                return;
            }
            int num = 0;
            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonWordMoresLiners.Count)
                {
                    break;
                }

                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonWordMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ++num;
                    }
                }
            }

            num = 0;
            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonStartMenuWordMoresLiners.Count)
                {
                    break;
                }

                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonStartMenuWordMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ++num;
                    }
                }
            }

            // In the Word setup this list holds Menu_RBtn_MoreLiner1 to 5.
            num = 0;
            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonCusteomMenuWordMoresLiners.Count)
                {
                    break;
                }
            
                if (obj.Data.data[i].icon.Count > 0)
                {
                    if (updateMoreToolsButton2(_ribbonCusteomMenuWordMoresLiners[i], obj.Data.data[i].title, obj.Data.data[i].icon[0]))
                    {
                        ++num;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Word
        #region 首页更多功能
        /// <summary>
        /// Same flow as the PowerPoint version, but without a try, because updateMoreButton2
        /// catches its own errors. It hides and shows the same Ribbon2_Insert_Group1 and
        /// Ribbon2_Insert_More1 as the PowerPoint and Excel versions. A null payload returns with
        /// the group hidden.
        /// </summary>
        internal void RibbonWordUpdateRibbonMore2(RibbonMore2 obj)
        {
            foreach (var more in _ribbonWordMores2)
            {
                more.Visible = false;
            }
            Ribbon2_Insert_Group1.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            int num = 0;

            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonWordMores2.Count)
                {
                    break;
                }

                if (updateMoreButton2(_ribbonWordMores2[i], obj.Data.data[i]))
                {
                    ++num;
                }
            }

            // Shown whenever the payload has a list, even an empty one or one whose images all
            // failed.
            Ribbon2_Insert_Group1.Visible = true;
            //插入页相关的几个
            if (obj.Data.data.Count > 0)
            {
                updateMoreButton2(Ribbon2_Insert_More1, obj.Data.data[0]);
            }
        }
        #endregion
        #region 设计
        /// <summary>
        /// Works like updateMoreButton, for EventRibbonMore2 entries: the glyph comes from
        /// popup_picture_path and the caption from popup_btn_font. It returns false on an empty
        /// path or any load error.
        /// </summary>
        private bool updateMoreButton2(ADXRibbonButton ribbon, EventRibbonMore2.TagData._Data data)
        {
            if (string.IsNullOrEmpty(data.popup_picture_path))
            {
                return false;
            }

            try
            {
                FileStream fs = new FileStream(data.popup_picture_path, FileMode.Open, FileAccess.Read);
                System.Drawing.Image img = System.Drawing.Image.FromStream(fs);
                fs.Close();
                ribbon.Glyph = img;
                ribbon.Caption = data.popup_btn_font;
                ribbon.Visible = true;
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
        #endregion
        #endregion

        #region Excel
        /// <summary>
        /// Same flow as the Word version, using the single Excel slot. It also hides and then shows
        /// the shared insert group.
        /// </summary>
        internal void RibbonExcelUpdateRibbonMore2(RibbonMore2 obj)
        {
            foreach (var more in _ribbonExcelMores2)
            {
                more.Visible = false;
            }
            Ribbon2_Insert_Group1.Visible = false;
            if (obj == null || obj.Data.data == null)
            {
                return;
            }

            int num = 0;

            for (int i = 0; i < obj.Data.data.Count; ++i)
            {
                if (i >= _ribbonExcelMores2.Count)
                {
                    break;
                }

                if (updateMoreButton2(_ribbonExcelMores2[i], obj.Data.data[i]))
                {
                    ++num;
                }
            }

            Ribbon2_Insert_Group1.Visible = true;
            //插入页相关的几个
            if (obj.Data.data.Count > 0)
            {
                updateMoreButton2(Ribbon2_Insert_More1, obj.Data.data[0]);
            }
        }
        #endregion
    }
}
