/*
 * Builds the add-in's ribbon tabs, groups, buttons, task pane managers and application event
 * objects for PowerPoint, Word and Excel, all owned by one component container and nested through
 * Controls.Add.
 */
using AddinExpress.MSO;
using AddinExpress.PP;
using AddinExpress.WD;
using AddinExpress.XL;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using SybeNix.Addin.Controller;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Helper;
using SybeNix.Module;
using SybeNix.Module.Model;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Security.Cryptography;
using Office = Microsoft.Office.Core;
namespace SybeNix.Addin
{
    /// <summary>
    ///   Represents the entry point for the Add-in.
    /// </summary>
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Every control is created before any is configured, and InitializeComponentPart2 through
        /// Part5 run last because they continue the setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RibbonTab_PowerPoint = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.RibbonGroup_Account = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Login = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_User = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.RibbonMenu_BuyVip = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_UserCenter = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Aboutus = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_VersionInfo = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Logout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Offline = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonBox1 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.adxRibbonBox2 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.RibbonEdit_PPt_Search = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
            this.RibbonBtn_PPt_Search = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox3 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.Ribbon_HotWord01 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_HotWord02 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_HotWord03 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox4 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.Ribbon_HotWord1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_HotWord2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_HotWord3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_HotWord4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Resource = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_PPT_Logical_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_PPT_Data_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_PPT_Img = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_PPT_Icon = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_PPT_OnePage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Design = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Design_More1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More6 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.Ribbon_Design_More11 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More12 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More13 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More14 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More15 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More16 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More17 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Design_More18 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_More = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon2_More1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_PPT_PDFConvert = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.RibbonMenu_PPT_PDFConvertToWord = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFConvertToExcel = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFConvertToPPT = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFConvertToImage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFConvertToOther = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_PPT_PDFManage = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.RibbonMenu_PPT_PDFManageSplit = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFManageMerge = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFManageEncryption = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFManageDecrypt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_PPT_PDFManageCompress = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonButton_PPT_PDF = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_PPT_InsertMobileImage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ppt_Send_wx = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Setting = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_OfficeActive = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_More1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_More2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_More3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_More4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_More5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_More6 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_ppt_OpenSide = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Ppt_Open_Curr_Dir = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton_moreTool = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu2 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.ribbonb_MoreTool1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_MoreTool2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_MoreTool3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_MoreTool4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_MoreTool5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_MoreTool6 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonTab_Word = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.RibbonGroup_Word_Account = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Word_Login = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_User = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.Ribbon_Word_BuyVip = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_UserCenter = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Aboutus = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_VersionInfo = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Logout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Offline = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Word_Search = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonBox5 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.adxRibbonBox6 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.RibbonEdit_Search_Word = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
            this.RibbonBtn_Word_Search = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox7 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.Ribbon_Word_HotWord01 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_HotWord02 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_HotWord03 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox8 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.Ribbon_Word_HotWord1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_HotWord2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_HotWord3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_HotWord4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Word_Material = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Word_Logical_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Data_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Img = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Icon = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Word_Mould = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Word_Design_More1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More6 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.Ribbon_Word_Design_More10 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More11 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More12 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More13 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More14 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More15 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More16 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_Design_More17 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup6 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon2_Word_AutoLayout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon2_Word_More11 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_PDFConvert = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.RibbonMenu_Word_PDFConvertToWord = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFConvertToExcel = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFConvertToPPT = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFConvertToImage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFConvertToOther = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_PDFManage = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.RibbonMenu_Word_PDFManageSplit = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFManageMerge = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFManageEncryption = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFManageDecrypt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Word_PDFManageCompress = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonButton_Word_PDF = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_InsertMobileImage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Word_Set = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_OfficeActive = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_More11 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_More12 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_More13 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_More14 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_More15 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Word_More16 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_word_OpenSide = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Word_Open_Curr_Dir = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton_moreTool_Word = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu4 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.ribbonb_Word_MoreTool1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Word_MoreTool2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Word_MoreTool3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Word_MoreTool4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Word_MoreTool5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Word_MoreTool6 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonTab_Excel = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.RibbonGroup_Excel_Account1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Excel_Login = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_User = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.Ribbon_Excel_BuyVip = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_UserCenter = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Aboutus = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_VersionInfo = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Logout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Offline = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Excel_Search = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonBox9 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.adxRibbonBox10 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.RibbonEdit_Search_Excel = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
            this.RibbonBtn_Search_Excel = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox11 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.Ribbon_Excel_HotWord01 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_HotWord02 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_HotWord03 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox12 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.Ribbon_Excel_HotWord1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_HotWord2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_HotWord3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_HotWord4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Excel_Material = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Excel_Logical_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Data_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Img = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Icon = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Excel_Mould = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Excel_Design_More1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More6 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.Ribbon_Excel_Design_More11 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More12 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More13 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More14 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More15 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More16 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More17 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_Design_More18 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Excel_Tool = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon2_Excel_More11 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_PDFConvert = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.RibbonMenu_Excel_PDFConvertToWord = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFConvertToExcel = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFConvertToPPT = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFConvertToImage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFConvertToOther = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_PDFManage = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.RibbonMenu_Excel_PDFManageSplit = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFManageMerge = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFManageEncryption = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFManageDecrypt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonMenu_Excel_PDFManageCompress = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_PDF = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_InsertMobileImage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonGroup_Excel_Set = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_OfficeActive = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_More11 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_More12 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_More13 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_More14 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_More15 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Excel_More16 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Open_Curr_Dir = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DataType_Conv = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Add_Sub = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton1 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRBtn_RepeatNum = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButton_RepeatNum = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_NoColor_FillRepeat = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Clear_Repeat = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Repeat_NoRepeat = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton2 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu1 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButton_Conv_Img_format = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_Standar_PicSize = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_ScaleImg = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_Img_AddWatering = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_ImgTogether = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_bacth_DownFile = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBtn_Batch_Import_Pic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton3 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu5 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.rbtn_retTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_retNumber = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_RetLetters = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_RetPointNumber = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_QuTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_QuNumber = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_QuLetters = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_DelSpaces_Cell_Up = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_DelSpaces_Cell = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_Print_current_Page = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbtn_Conv_AcountSize = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.afxrBtn_BatchPrintFile = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_En_De = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Random_Number_Gen = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_SapceCell_Up = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_SapceCell_Down = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton4 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu6 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRBtn_Extract_Phone = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Extract_EMail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Extract_Url = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Extract_HyperLInk = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Extract_Date = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Extract_NumValue = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Extract_CardID = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_FindPos = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBtn_Find_Indication = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton_moreTool_Excel = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu3 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.ribbonb_Excel_MoreTool1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Excel_MoreTool2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Excel_MoreTool3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Excel_MoreTool4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Excel_MoreTool5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbonb_Excel_MoreTool6 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton9 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu11 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRBtn_Gregorian_Conv_LunarCalendar = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_UnifiedDateConv = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_GetStdTime = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DelHiddenRowCol = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DisHiddenRowCol = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Batch_Build_PayCheck = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Sep_InsertRow = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_SepRow_Indecation = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_BatchChageRH = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_ClearInterferenceSymbol = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRCheckBox_IndicationEqualCell = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.adxRBtn_ReverseSelection = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_SelCont2dCode = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.afxRBtn_BatchBuild2dCode = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_MergeCellAndTotal = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_TxtSplitCol = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_CellCumtonFormat = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.afxRBtn_CondiValue = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_HorConvVor = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_SinglePagePrintOpti = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_FormatedCpy = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_CpyFormula = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DelCellKeepFormula = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRbtn_SplitWorksSheetHori = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup5 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRBtn_TxtProcess = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup4 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonSplitButton5 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu7 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRBtn_InsertTxtToStart = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_InsertTxtToMid = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_InsertTxtToTail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton6 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu8 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRBtn_DelStartTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DelMidTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DelTailTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton7 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu9 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRBtn_InterceptStartTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_InterceptMidTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_InterceptTailTxt = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSplitButton8 = new AddinExpress.MSO.ADXRibbonSplitButton(this.components);
            this.adxRibbonMenu10 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRBtn_DelStartSpace = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DelMidSpace = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_DelTailSpace = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRBtn_Del_InVisibleChar = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.PowerPointAppEvents = new AddinExpress.MSO.ADXPowerPointAppEvents(this.components);
            this.PowerPointTaskPanesManager = new AddinExpress.PP.ADXPowerPointTaskPanesManager(this.components);
            this.adxPowerPointTaskPanesCollectionItem1 = new AddinExpress.PP.ADXPowerPointTaskPanesCollectionItem(this.components);
            this.WordTaskPanesManager = new AddinExpress.WD.ADXWordTaskPanesManager(this.components);
            this.WordResourceTaskPanes = new AddinExpress.WD.ADXWordTaskPanesCollectionItem(this.components);
            this.WordAppEvents = new AddinExpress.MSO.ADXWordAppEvents(this.components);
            this.ExcelAppEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
            this.ExcelTaskPanesManager = new AddinExpress.XL.ADXExcelTaskPanesManager(this.components);
            this.FrmExcelResourceTaskPanes = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
            this.adxExcelTaskPanesCollectionItem1 = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
            this.adxRibbonDesignTab_Insert = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.Ribbon2_Insert_Group1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon2_Insert_More1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.AI助手 = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup_Insert_ai = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButton_Insert_OpenSide = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup7 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButton1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup8 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRBtn_AiPPT_Build = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.RibbonTab_Home = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.RibbonGroup_PPTMould = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Start_Mouble = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonTab_Insert = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup2 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_Insert_Logical_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Insert_Data_Graphic = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Insert_Img = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Ribbon_Insert_Icon = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonTab_SendToWechat = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup3 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Ribbon_SendToWechat = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxBackstageView1 = new AddinExpress.MSO.ADXBackstageView(this.components);
            this.adxBackstageFastCommandButton_AINew = new AddinExpress.MSO.ADXBackstageFastCommandButton(this.components);
            this.adxBackstageFastCommandButton_OpenFileDir = new AddinExpress.MSO.ADXBackstageFastCommandButton(this.components);
            this.adxBackstageFastCommandButton_AiPPT_Build = new AddinExpress.MSO.ADXBackstageFastCommandButton(this.components);
            this.RibbonTab_AIPPT = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup9 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Menu_RBtn_AiPPT_Build = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_MoreLiner1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_MoreLiner2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_MoreLiner3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_MoreLiner4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_MoreLiner5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Start_Menu_RBtn_MoreLiner1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Start_Menu_RBtn_MoreLiner2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Start_Menu_RBtn_MoreLiner3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Start_Menu_RBtn_MoreLiner4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Start_Menu_RBtn_MoreLiner5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_PPT_MoreLiner1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_PPT_MoreLiner2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_PPT_MoreLiner3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_PPT_MoreLiner4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_PPT_MoreLiner5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Word_MoreLiner1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Word_MoreLiner2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Word_MoreLiner3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Word_MoreLiner4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Word_MoreLiner5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup10 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.Menu_RBtn_Excel_MoreLiner1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Excel_MoreLiner2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Excel_MoreLiner3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Excel_MoreLiner4 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Menu_RBtn_Excel_MoreLiner5 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_excel_OpenSide = new AddinExpress.MSO.ADXRibbonButton(this.components);
            // 
            // RibbonTab_PowerPoint
            // 
            this.RibbonTab_PowerPoint.Caption = "我的模板";
            this.RibbonTab_PowerPoint.Controls.Add(this.RibbonGroup_Account);
            this.RibbonTab_PowerPoint.Controls.Add(this.adxRibbonGroup1);
            this.RibbonTab_PowerPoint.Controls.Add(this.RibbonGroup_Resource);
            this.RibbonTab_PowerPoint.Controls.Add(this.RibbonGroup_Design);
            this.RibbonTab_PowerPoint.Controls.Add(this.RibbonGroup_More);
            this.RibbonTab_PowerPoint.Id = "RibbonTab_PowerPoint";
            this.RibbonTab_PowerPoint.InsertBeforeIdMso = "TabHome";
            this.RibbonTab_PowerPoint.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // RibbonGroup_Account
            // 
            this.RibbonGroup_Account.Caption = "账户";
            this.RibbonGroup_Account.Controls.Add(this.Ribbon_Login);
            this.RibbonGroup_Account.Controls.Add(this.Ribbon_User);
            this.RibbonGroup_Account.Controls.Add(this.Ribbon_Offline);
            this.RibbonGroup_Account.Id = "RibbonGroup_Account";
            this.RibbonGroup_Account.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroup_Account.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_Login
            // 
            this.Ribbon_Login.Caption = "登录";
            this.Ribbon_Login.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_User;
            this.Ribbon_Login.Id = "Ribbon_Login";
            this.Ribbon_Login.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Login.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Login.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_User
            // 
            this.Ribbon_User.Caption = "用户";
            this.Ribbon_User.Controls.Add(this.RibbonMenu_BuyVip);
            this.Ribbon_User.Controls.Add(this.RibbonMenu_UserCenter);
            this.Ribbon_User.Controls.Add(this.RibbonMenu_Aboutus);
            this.Ribbon_User.Controls.Add(this.RibbonMenu_VersionInfo);
            this.Ribbon_User.Controls.Add(this.RibbonMenu_Logout);
            this.Ribbon_User.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_User;
            this.Ribbon_User.Id = "Ribbon_User";
            this.Ribbon_User.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_User.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_User.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            this.Ribbon_User.Visible = false;
            // 
            // RibbonMenu_BuyVip
            // 
            this.RibbonMenu_BuyVip.Caption = "现在升级";
            this.RibbonMenu_BuyVip.Glyph = global::SybeNix.Addin.Properties.Resources.RibbonMenu_BuyVip;
            this.RibbonMenu_BuyVip.Id = "RibbonMenu_BuyVip";
            this.RibbonMenu_BuyVip.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonMenu_BuyVip.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // RibbonMenu_UserCenter
            // 
            this.RibbonMenu_UserCenter.Caption = "用户信息";
            this.RibbonMenu_UserCenter.Glyph = global::SybeNix.Addin.Properties.Resources.RibbonMenu_UserCenter;
            this.RibbonMenu_UserCenter.Id = "RibbonMenu_UserCenter";
            this.RibbonMenu_UserCenter.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonMenu_UserCenter.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // RibbonMenu_Aboutus
            // 
            this.RibbonMenu_Aboutus.Caption = "关于我们";
            this.RibbonMenu_Aboutus.Glyph = global::SybeNix.Addin.Properties.Resources.RibbonMenu_Aboutus;
            this.RibbonMenu_Aboutus.Id = "RibbonMenu_Aboutus";
            this.RibbonMenu_Aboutus.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonMenu_Aboutus.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // RibbonMenu_VersionInfo
            // 
            this.RibbonMenu_VersionInfo.Caption = "版本介绍";
            this.RibbonMenu_VersionInfo.Glyph = global::SybeNix.Addin.Properties.Resources.RibbonMenu_VersionInfo;
            this.RibbonMenu_VersionInfo.Id = "RibbonMenu_VersionInfo";
            this.RibbonMenu_VersionInfo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonMenu_VersionInfo.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // RibbonMenu_Logout
            // 
            this.RibbonMenu_Logout.Caption = "注销";
            this.RibbonMenu_Logout.Glyph = global::SybeNix.Addin.Properties.Resources.RibbonMenu_Logout;
            this.RibbonMenu_Logout.Id = "RibbonMenu_Logout";
            this.RibbonMenu_Logout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonMenu_Logout.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.RibbonMenu_Logout.Visible = false;
            // 
            // Ribbon_Offline
            // 
            this.Ribbon_Offline.Caption = "离线";
            this.Ribbon_Offline.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Offline;
            this.Ribbon_Offline.Id = "Ribbon_Offline";
            this.Ribbon_Offline.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Offline.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Offline.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            this.Ribbon_Offline.Visible = false;
            // 
            // adxRibbonGroup1
            // 
            this.adxRibbonGroup1.Caption = "搜索";
            this.adxRibbonGroup1.Controls.Add(this.adxRibbonBox1);
            this.adxRibbonGroup1.Id = "adxRibbonGroup_7bfd113a18024cf7a9686769b3df235e";
            this.adxRibbonGroup1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // adxRibbonBox1
            // 
            this.adxRibbonBox1.BoxStyle = AddinExpress.MSO.ADXRibbonXBoxStyle.RibbonXBoxStyleVertical;
            this.adxRibbonBox1.Controls.Add(this.adxRibbonBox2);
            this.adxRibbonBox1.Controls.Add(this.adxRibbonBox3);
            this.adxRibbonBox1.Controls.Add(this.adxRibbonBox4);
            this.adxRibbonBox1.Id = "adxRibbonBox_c7dc4a0bbed343fb96682ca8a2cf0997";
            this.adxRibbonBox1.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // adxRibbonBox2
            // 
            this.adxRibbonBox2.Controls.Add(this.RibbonEdit_PPt_Search);
            this.adxRibbonBox2.Controls.Add(this.RibbonBtn_PPt_Search);
            this.adxRibbonBox2.Id = "adxRibbonBox_b1775c2f008b429fb2d20047c7981bb8";
            this.adxRibbonBox2.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // RibbonEdit_PPt_Search
            // 
            this.RibbonEdit_PPt_Search.Caption = " ";
            this.RibbonEdit_PPt_Search.Id = "RibbonEdit_PPt_Search";
            this.RibbonEdit_PPt_Search.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonEdit_PPt_Search.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.RibbonEdit_PPt_Search.ShowCaption = false;
            this.RibbonEdit_PPt_Search.OnChange += new AddinExpress.MSO.ADXRibbonOnActionChange_EventHandler(this.RibbonEdit_PPt_Search_OnChange);
            // 
            // RibbonBtn_PPt_Search
            // 
            this.RibbonBtn_PPt_Search.Caption = " ";
            this.RibbonBtn_PPt_Search.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Search;
            this.RibbonBtn_PPt_Search.Id = "RibbonBtn_PPt_Search";
            this.RibbonBtn_PPt_Search.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonBtn_PPt_Search.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.RibbonBtn_PPt_Search.ScreenTip = "搜 索";
            this.RibbonBtn_PPt_Search.ShowCaption = false;
            this.RibbonBtn_PPt_Search.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.RibbonBtn_PPt_Search_OnClick);
            // 
            // adxRibbonBox3
            // 
            this.adxRibbonBox3.Controls.Add(this.Ribbon_HotWord01);
            this.adxRibbonBox3.Controls.Add(this.Ribbon_HotWord02);
            this.adxRibbonBox3.Controls.Add(this.Ribbon_HotWord03);
            this.adxRibbonBox3.Id = "adxRibbonBox_c95a5e0706e34b029bc30f09ceec99f0";
            this.adxRibbonBox3.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_HotWord01
            // 
            this.Ribbon_HotWord01.Id = "adxRibbonButton_114f0f2c689a4beaabc57e3009a972b0";
            this.Ribbon_HotWord01.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_HotWord01.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_HotWord02
            // 
            this.Ribbon_HotWord02.Id = "adxRibbonButton_24d843c4d1e74856ad29d8dc226e31ff";
            this.Ribbon_HotWord02.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_HotWord02.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_HotWord03
            // 
            this.Ribbon_HotWord03.Id = "adxRibbonButton_2bf3edc34fa544bf927a853a508d3aeb";
            this.Ribbon_HotWord03.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_HotWord03.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // adxRibbonBox4
            // 
            this.adxRibbonBox4.Controls.Add(this.Ribbon_HotWord1);
            this.adxRibbonBox4.Controls.Add(this.Ribbon_HotWord2);
            this.adxRibbonBox4.Controls.Add(this.Ribbon_HotWord3);
            this.adxRibbonBox4.Controls.Add(this.Ribbon_HotWord4);
            this.adxRibbonBox4.Id = "adxRibbonBox_9f13fb39ba97477d8dd0b92924632d50";
            this.adxRibbonBox4.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_HotWord1
            // 
            this.Ribbon_HotWord1.Id = "adxRibbonButton_75a4024ccde24a6db38e8388aa5838e9";
            this.Ribbon_HotWord1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_HotWord1.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_HotWord2
            // 
            this.Ribbon_HotWord2.Id = "adxRibbonButton_ced19570d43f400ba06ad1b61c6b25cb";
            this.Ribbon_HotWord2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_HotWord2.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_HotWord3
            // 
            this.Ribbon_HotWord3.Id = "adxRibbonButton_d7517225707e43058d84951b69778268";
            this.Ribbon_HotWord3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_HotWord3.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_HotWord4
            // 
            this.Ribbon_HotWord4.Id = "adxRibbonButton_1d1da2c154324e76b7f5617d67d7e127";
            this.Ribbon_HotWord4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_HotWord4.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // RibbonGroup_Resource
            // 
            this.RibbonGroup_Resource.Caption = "插入素材";
            this.RibbonGroup_Resource.Controls.Add(this.Ribbon_PPT_Logical_Graphic);
            this.RibbonGroup_Resource.Controls.Add(this.Ribbon_PPT_Data_Graphic);
            this.RibbonGroup_Resource.Controls.Add(this.Ribbon_PPT_Img);
            this.RibbonGroup_Resource.Controls.Add(this.Ribbon_PPT_Icon);
            this.RibbonGroup_Resource.Controls.Add(this.Ribbon_PPT_OnePage);
            this.RibbonGroup_Resource.Id = "RibbonGroup_Resource";
            this.RibbonGroup_Resource.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroup_Resource.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // Ribbon_PPT_Logical_Graphic
            // 
            this.Ribbon_PPT_Logical_Graphic.Caption = "逻辑图表";
            this.Ribbon_PPT_Logical_Graphic.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Logical_Graphic;
            this.Ribbon_PPT_Logical_Graphic.Id = "Ribbon_PPT_Logical_Graphic";
            this.Ribbon_PPT_Logical_Graphic.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_PPT_Logical_Graphic.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_PPT_Logical_Graphic.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_PPT_Data_Graphic
            // 
            this.Ribbon_PPT_Data_Graphic.Caption = "数据图表";
            this.Ribbon_PPT_Data_Graphic.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Data_Graphic;
            this.Ribbon_PPT_Data_Graphic.Id = "Ribbon_PPT_Data_Graphic";
            this.Ribbon_PPT_Data_Graphic.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_PPT_Data_Graphic.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_PPT_Data_Graphic.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_PPT_Img
            // 
            this.Ribbon_PPT_Img.Caption = "图片";
            this.Ribbon_PPT_Img.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Img;
            this.Ribbon_PPT_Img.Id = "Ribbon_PPT_Img";
            this.Ribbon_PPT_Img.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_PPT_Img.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_PPT_Img.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_PPT_Icon
            // 
            this.Ribbon_PPT_Icon.Caption = "图标";
            this.Ribbon_PPT_Icon.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Icon;
            this.Ribbon_PPT_Icon.Id = "Ribbon_PPT_Icon";
            this.Ribbon_PPT_Icon.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_PPT_Icon.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_PPT_Icon.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_PPT_OnePage
            // 
            this.Ribbon_PPT_OnePage.Caption = "单页模板";
            this.Ribbon_PPT_OnePage.Glyph = global::SybeNix.Addin.Properties.Resources.p_Ribbon_Res_onePage;
            this.Ribbon_PPT_OnePage.Id = "Ribbon_PPT_OnePage";
            this.Ribbon_PPT_OnePage.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_PPT_OnePage.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_PPT_OnePage.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // RibbonGroup_Design
            // 
            this.RibbonGroup_Design.Caption = "设计";
            this.RibbonGroup_Design.Controls.Add(this.Ribbon_Design_More1);
            this.RibbonGroup_Design.Controls.Add(this.Ribbon_Design_More2);
            this.RibbonGroup_Design.Controls.Add(this.Ribbon_Design_More3);
            this.RibbonGroup_Design.Controls.Add(this.Ribbon_Design_More4);
            this.RibbonGroup_Design.Controls.Add(this.Ribbon_Design_More5);
            this.RibbonGroup_Design.Controls.Add(this.Ribbon_Design_More6);
            this.RibbonGroup_Design.Controls.Add(this.Ribbon_Design_More);
            this.RibbonGroup_Design.Id = "RibbonGroup_Design";
            this.RibbonGroup_Design.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.RibbonGroup_Design.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.RibbonGroup_Design.Visible = false;
            // 
            // Ribbon_Design_More1
            // 
            this.Ribbon_Design_More1.Caption = "工作总结";
            this.Ribbon_Design_More1.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.Ribbon_Design_More1.Id = "Ribbon_Design_More1";
            this.Ribbon_Design_More1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Design_More1.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Design_More1.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_Design_More2
            // 
            this.Ribbon_Design_More2.Caption = "教育教学";
            this.Ribbon_Design_More2.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.Ribbon_Design_More2.Id = "Ribbon_Design_More2";
            this.Ribbon_Design_More2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Design_More2.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Design_More2.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_Design_More3
            // 
            this.Ribbon_Design_More3.Caption = "色彩统一";
            this.Ribbon_Design_More3.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.Ribbon_Design_More3.Id = "Ribbon_Design_More3";
            this.Ribbon_Design_More3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Design_More3.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Design_More3.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_Design_More4
            // 
            this.Ribbon_Design_More4.Caption = "职场通用";
            this.Ribbon_Design_More4.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.Ribbon_Design_More4.Id = "Ribbon_Design_More4";
            this.Ribbon_Design_More4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Design_More4.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Design_More4.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_Design_More5
            // 
            this.Ribbon_Design_More5.Caption = "营销推广";
            this.Ribbon_Design_More5.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.Ribbon_Design_More5.Id = "Ribbon_Design_More5";
            this.Ribbon_Design_More5.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Design_More5.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Design_More5.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_Design_More6
            // 
            this.Ribbon_Design_More6.Caption = "职业专题";
            this.Ribbon_Design_More6.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.Ribbon_Design_More6.Id = "Ribbon_Design_More6";
            this.Ribbon_Design_More6.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Ribbon_Design_More6.Ribbons = AddinExpress.MSO.ADXRibbons.msrPowerPointPresentation;
            this.Ribbon_Design_More6.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonControlSizeLarge;
            // 
            // Ribbon_Design_More
            // 
            this.Ribbon_Design_More.Caption = "更多";
            this.Ribbon_Design_More.Controls.Add(this.Ribbon_Design_More11);
            this.Ribbon_Design_More.Controls.Add(this.Ribbon_Design_More12);
            this.Ribbon_Design_More.Controls.Add(this.Ribbon_Design_More13);
            this.Ribbon_Design_More.Controls.Add(this.Ribbon_Design_More14);
            this.Ribbon_Design_More.Controls.Add(this.Ribbon_Design_More15);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
