/*
 * Declares the COM-visible Add-in Express module class for Office, and holds the state and UI
 * component fields that its other partial parts share. The ProgId and Guid attributes give the
 * module a fixed COM identity, so changing either one makes Office treat it as a different add-in.
 * Three plain fields hold a DateTime, an AppManager reference and a flag. The rest sit in the
 * designer region: ribbon tabs, groups, buttons, menus, edit boxes, a backstage view, host event
 * components and task-pane managers for PowerPoint, Word and Excel. Nothing here runs any logic,
 * so every reference field stays null until other code assigns it.
 */
using System;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using AddinExpress.WD;
using AddinExpress.XL;
using AddinExpress.PP;

using SybeNix.Addin.App;

namespace SybeNix.Addin
{
	[ProgId("SybeNix.Addin.AddinModule")]
	[Guid("E54EDF2F-C296-46BC-A4D8-ABF8439725A5")]
	public partial class AddinModule : ADXAddinModule
	{
		/// <summary>
		/// As a value type this field can never be null; until something writes it, it holds
		/// DateTime.MinValue (year 1), so a reader sees that value rather than getting an error.
		/// </summary>
		private DateTime stime;
		/// <summary>
		/// This reference is null until assigned. Any member of this partial class that calls
		/// through it depends on that assignment having happened first, or it throws
		/// NullReferenceException.
		/// </summary>
		private AppManager _appManager;
		/// <summary>
		/// The explicit false is the same as the CLR default for a bool field, so the initializer
		/// only documents the starting state. Changing it to true changes what every reader sees
		/// before the first write.
		/// </summary>
		private bool bOffice = false;

		#region Add-in Express automatic designer code
		/// <summary>
		/// This is the designer's component container. In the usual designer pattern, components
		/// created for the module are added to it so that they are disposed together with the
		/// module.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// An ADXRibbonTab field only reserves a slot. The tab's caption, its child groups and the
		/// host application it targets are set wherever the field is assigned, not here.
		/// </summary>
		private ADXRibbonTab RibbonTab_PowerPoint;
		/// <summary>
		/// Ribbon groups hold the controls shown under one labelled block of a tab. Because the
		/// class is partial, any other part that refers to a field like this by name must be
		/// renamed along with it.
		/// </summary>
		private ADXRibbonGroup RibbonGroup_Account;
		private ADXRibbonButton Ribbon_Login;
		/// <summary>
		/// An ADXRibbonMenu is a drop-down whose items are listed only when the user opens it; the
		/// buttons declared after it are separate fields and may or may not be its items.
		/// </summary>
		private ADXRibbonMenu Ribbon_User;
		private ADXRibbonButton RibbonMenu_BuyVip;
		private ADXRibbonButton RibbonMenu_UserCenter;
		private ADXRibbonButton RibbonMenu_Aboutus;
		private ADXRibbonButton RibbonMenu_VersionInfo;
		private ADXRibbonButton RibbonMenu_Logout;
		/// <summary>
		/// Like every control field here, this button is private. Code outside the module can only
		/// reach it through members of this class.
		/// </summary>
		private ADXRibbonButton Ribbon_Offline;
		private ADXRibbonGroup RibbonGroup_Resource;
		private ADXRibbonButton Ribbon_PPT_Logical_Graphic;
		private ADXRibbonButton Ribbon_PPT_Data_Graphic;
		private ADXRibbonButton Ribbon_PPT_Img;
		private ADXRibbonButton Ribbon_PPT_Icon;
		private ADXRibbonButton Ribbon_PPT_OnePage;
		private ADXRibbonGroup RibbonGroup_Design;
		private ADXRibbonButton Ribbon_Design_More1;
		private ADXRibbonButton Ribbon_Design_More2;
		private ADXRibbonButton Ribbon_Design_More3;
		private ADXRibbonButton Ribbon_Design_More4;
		private ADXRibbonButton Ribbon_Design_More5;
		private ADXRibbonButton Ribbon_Design_More6;
		/// <summary>
		/// Despite the numbered buttons around it, this field is a menu, not a button, so it
		/// exposes menu members such as an item collection rather than click handling of its own.
		/// </summary>
		private ADXRibbonMenu Ribbon_Design_More;
		private ADXRibbonButton Ribbon_Design_More11;
		private ADXRibbonButton Ribbon_Design_More12;
		private ADXRibbonButton Ribbon_Design_More13;
		private ADXRibbonButton Ribbon_Design_More14;
		private ADXRibbonButton Ribbon_Design_More15;
		private ADXRibbonButton Ribbon_Design_More16;
		private ADXRibbonButton Ribbon_Design_More17;
		private ADXRibbonButton Ribbon_Design_More18;
		private ADXRibbonGroup RibbonGroup_More;
		/// <summary>
		/// Two menu-typed fields, one for conversion and one for management, appear beside ten
		/// plain buttons whose names pair with them; the declarations alone do not attach those
		/// buttons as items.
		/// </summary>
		private ADXRibbonMenu Ribbon_PPT_PDFConvert;
		private ADXRibbonMenu Ribbon_PPT_PDFManage;
		private ADXRibbonButton RibbonButton_PPT_PDF;
		private ADXRibbonButton Ribbon_PPT_InsertMobileImage;
		private ADXRibbonButton ppt_Send_wx;
		private ADXRibbonButton Ribbon_Setting;
		private ADXRibbonButton Ribbon_OfficeActive;
		private ADXRibbonButton Ribbon_More1;
		private ADXRibbonButton Ribbon_More2;
		private ADXRibbonButton Ribbon_More3;
		private ADXRibbonButton Ribbon_More4;
		private ADXRibbonButton Ribbon_More5;
		private ADXRibbonButton Ribbon_More6;
		private ADXRibbonButton RibbonMenu_PPT_PDFConvertToWord;
		private ADXRibbonButton RibbonMenu_PPT_PDFConvertToExcel;
		private ADXRibbonButton RibbonMenu_PPT_PDFConvertToPPT;
		private ADXRibbonButton RibbonMenu_PPT_PDFConvertToImage;
		private ADXRibbonButton RibbonMenu_PPT_PDFConvertToOther;
		private ADXRibbonButton RibbonMenu_PPT_PDFManageSplit;
		private ADXRibbonButton RibbonMenu_PPT_PDFManageMerge;
		private ADXRibbonButton RibbonMenu_PPT_PDFManageEncryption;
		private ADXRibbonButton RibbonMenu_PPT_PDFManageDecrypt;
		private ADXRibbonButton RibbonMenu_PPT_PDFManageCompress;
		/// <summary>
		/// This group, like adxRibbonGroup6, has a designer default name, so its role is visible
		/// only from where it is configured.
		/// </summary>
		private ADXRibbonGroup adxRibbonGroup1;
		/// <summary>
		/// An ADXRibbonBox lays out the controls it contains in a horizontal or vertical box. It
		/// draws nothing of its own, so removing it changes only how its children line up.
		/// </summary>
		private ADXRibbonBox adxRibbonBox1;
		private ADXRibbonBox adxRibbonBox2;
		/// <summary>
		/// An ADXRibbonEditBox holds a single line of text that the user types into the ribbon; the
		/// button declared next to it is a separate control.
		/// </summary>
		private ADXRibbonEditBox RibbonEdit_PPt_Search;
		private ADXRibbonButton RibbonBtn_PPt_Search;
		private ADXRibbonBox adxRibbonBox3;
		private ADXRibbonBox adxRibbonBox4;
		/// <summary>
		/// Seven buttons follow with mixed numbering, 01 to 03 and then 1 to 4. The Word and Excel
		/// sets below repeat that exact pattern, so code that walks them by name has to cover both
		/// styles.
		/// </summary>
		private ADXRibbonButton Ribbon_HotWord01;
		private ADXRibbonButton Ribbon_HotWord02;
		private ADXRibbonButton Ribbon_HotWord03;
		private ADXRibbonButton Ribbon_HotWord1;
		private ADXRibbonButton Ribbon_HotWord2;
		private ADXRibbonButton Ribbon_HotWord3;
		private ADXRibbonButton Ribbon_HotWord4;
		/// <summary>
		/// The Word tab's fields largely mirror the PowerPoint set above, with a Word infix in most
		/// names. A change made to one host's controls usually has a counterpart to check in the
		/// other two.
		/// </summary>
		private ADXRibbonTab RibbonTab_Word;
		private ADXRibbonGroup RibbonGroup_Word_Account;
		private ADXRibbonButton Ribbon_Word_Login;
		private ADXRibbonMenu Ribbon_Word_User;
		private ADXRibbonButton Ribbon_Word_BuyVip;
		private ADXRibbonButton Ribbon_Word_UserCenter;
		private ADXRibbonButton Ribbon_Word_Aboutus;
		private ADXRibbonButton Ribbon_Word_VersionInfo;
		private ADXRibbonButton Ribbon_Word_Logout;
		private ADXRibbonButton Ribbon_Word_Offline;
		/// <summary>
		/// This search group again pairs ribbon boxes with an edit box and a button, in the same
		/// arrangement of field types as the PowerPoint search fields.
		/// </summary>
		private ADXRibbonGroup RibbonGroup_Word_Search;
		private ADXRibbonBox adxRibbonBox5;
		private ADXRibbonBox adxRibbonBox6;
		private ADXRibbonEditBox RibbonEdit_Search_Word;
		private ADXRibbonButton RibbonBtn_Word_Search;
		private ADXRibbonBox adxRibbonBox7;
		private ADXRibbonButton Ribbon_Word_HotWord01;
		private ADXRibbonButton Ribbon_Word_HotWord02;
		private ADXRibbonButton Ribbon_Word_HotWord03;
		private ADXRibbonBox adxRibbonBox8;
		private ADXRibbonButton Ribbon_Word_HotWord1;
		private ADXRibbonButton Ribbon_Word_HotWord2;
		private ADXRibbonButton Ribbon_Word_HotWord3;
		private ADXRibbonButton Ribbon_Word_HotWord4;
		private ADXRibbonGroup RibbonGroup_Word_Material;
		private ADXRibbonButton Ribbon_Word_Logical_Graphic;
		private ADXRibbonButton Ribbon_Word_Data_Graphic;
		private ADXRibbonButton Ribbon_Word_Img;
		private ADXRibbonButton Ribbon_Word_Icon;
		/// <summary>
		/// The Word template group declares six numbered buttons, then a menu, then eight more
		/// buttons numbered 10 to 17. The Excel set uses 11 to 18, so the numbers do not line up
		/// one-to-one across hosts.
		/// </summary>
		private ADXRibbonGroup RibbonGroup_Word_Mould;
		private ADXRibbonButton Ribbon_Word_Design_More1;
		private ADXRibbonButton Ribbon_Word_Design_More2;
		private ADXRibbonButton Ribbon_Word_Design_More3;
		private ADXRibbonButton Ribbon_Word_Design_More4;
		private ADXRibbonButton Ribbon_Word_Design_More5;
		private ADXRibbonButton Ribbon_Word_Design_More6;
		private ADXRibbonMenu Ribbon_Word_Design_More;
		private ADXRibbonButton Ribbon_Word_Design_More10;
		private ADXRibbonButton Ribbon_Word_Design_More11;
		private ADXRibbonButton Ribbon_Word_Design_More12;
		private ADXRibbonButton Ribbon_Word_Design_More13;
		private ADXRibbonButton Ribbon_Word_Design_More14;
		private ADXRibbonButton Ribbon_Word_Design_More15;
		private ADXRibbonButton Ribbon_Word_Design_More16;
		private ADXRibbonButton Ribbon_Word_Design_More17;
		/// <summary>
		/// This is another designer-named group; it holds no state beyond the controls assigned
		/// into it.
		/// </summary>
		private ADXRibbonGroup adxRibbonGroup6;
		private ADXRibbonMenu Ribbon_Word_PDFConvert;
		private ADXRibbonButton RibbonMenu_Word_PDFConvertToWord;
		private ADXRibbonButton RibbonMenu_Word_PDFConvertToExcel;
		private ADXRibbonButton RibbonMenu_Word_PDFConvertToPPT;
		private ADXRibbonButton RibbonMenu_Word_PDFConvertToImage;
		private ADXRibbonButton RibbonMenu_Word_PDFConvertToOther;
		private ADXRibbonMenu Ribbon_Word_PDFManage;
		private ADXRibbonButton RibbonMenu_Word_PDFManageSplit;
		private ADXRibbonButton RibbonMenu_Word_PDFManageMerge;
		private ADXRibbonButton RibbonMenu_Word_PDFManageEncryption;
		private ADXRibbonButton RibbonMenu_Word_PDFManageDecrypt;
		private ADXRibbonButton RibbonMenu_Word_PDFManageCompress;
		private ADXRibbonButton RibbonButton_Word_PDF;
		private ADXRibbonButton Ribbon_Word_InsertMobileImage;
		/// <summary>
		/// Despite the RibbonGroup prefix, this field's type is ADXRibbonButton, so it has button
		/// behaviour and cannot contain other controls.
		/// </summary>
		private ADXRibbonButton RibbonGroup_Word_Set;
		private ADXRibbonButton Ribbon_Word_OfficeActive;
		private ADXRibbonButton Ribbon_Word_More11;
		private ADXRibbonButton Ribbon_Word_More12;
		private ADXRibbonButton Ribbon_Word_More13;
		private ADXRibbonButton Ribbon_Word_More14;
		private ADXRibbonButton Ribbon_Word_More15;
		private ADXRibbonButton Ribbon_Word_More16;
		/// <summary>
		/// The Excel tab's fields follow the same layout as the Word tab, with an Excel infix, and
		/// they mirror its account, search, material, template and tool fields.
		/// </summary>
		private ADXRibbonTab RibbonTab_Excel;
		private ADXRibbonGroup RibbonGroup_Excel_Account1;
		private ADXRibbonButton Ribbon_Excel_Login;
		private ADXRibbonMenu Ribbon_Excel_User;
		private ADXRibbonButton Ribbon_Excel_BuyVip;
		private ADXRibbonButton Ribbon_Excel_UserCenter;
		private ADXRibbonButton Ribbon_Excel_Aboutus;
		private ADXRibbonButton Ribbon_Excel_VersionInfo;
		private ADXRibbonButton Ribbon_Excel_Logout;
		private ADXRibbonButton Ribbon_Excel_Offline;
		private ADXRibbonGroup RibbonGroup_Excel_Search;
		private ADXRibbonBox adxRibbonBox9;
		private ADXRibbonBox adxRibbonBox10;
		private ADXRibbonEditBox RibbonEdit_Search_Excel;
		private ADXRibbonButton RibbonBtn_Search_Excel;
		private ADXRibbonBox adxRibbonBox11;
		private ADXRibbonButton Ribbon_Excel_HotWord01;
		private ADXRibbonButton Ribbon_Excel_HotWord02;
		private ADXRibbonButton Ribbon_Excel_HotWord03;
		private ADXRibbonBox adxRibbonBox12;
		private ADXRibbonButton Ribbon_Excel_HotWord1;
		private ADXRibbonButton Ribbon_Excel_HotWord2;
		private ADXRibbonButton Ribbon_Excel_HotWord3;
		private ADXRibbonButton Ribbon_Excel_HotWord4;
		private ADXRibbonGroup RibbonGroup_Excel_Material;
		private ADXRibbonButton Ribbon_Excel_Logical_Graphic;
		private ADXRibbonButton Ribbon_Excel_Data_Graphic;
		private ADXRibbonButton Ribbon_Excel_Img;
		private ADXRibbonButton Ribbon_Excel_Icon;
		private ADXRibbonGroup RibbonGroup_Excel_Mould;
		private ADXRibbonButton Ribbon_Excel_Design_More1;
		private ADXRibbonButton Ribbon_Excel_Design_More2;
		private ADXRibbonButton Ribbon_Excel_Design_More3;
		private ADXRibbonButton Ribbon_Excel_Design_More4;
		private ADXRibbonButton Ribbon_Excel_Design_More5;
		private ADXRibbonButton Ribbon_Excel_Design_More6;
		private ADXRibbonMenu Ribbon_Excel_Design_More;
		private ADXRibbonButton Ribbon_Excel_Design_More11;
		private ADXRibbonButton Ribbon_Excel_Design_More12;
		private ADXRibbonButton Ribbon_Excel_Design_More13;
		private ADXRibbonButton Ribbon_Excel_Design_More14;
		private ADXRibbonButton Ribbon_Excel_Design_More15;
		private ADXRibbonButton Ribbon_Excel_Design_More16;
		private ADXRibbonButton Ribbon_Excel_Design_More17;
		private ADXRibbonButton Ribbon_Excel_Design_More18;
		/// <summary>
		/// The Excel tool group declares two menu-typed fields and ten conversion and management
		/// buttons, matching the Word and PowerPoint PDF fields.
		/// </summary>
		private ADXRibbonGroup RibbonGroup_Excel_Tool;
		private ADXRibbonMenu Ribbon_Excel_PDFConvert;
		private ADXRibbonButton RibbonMenu_Excel_PDFConvertToWord;
		private ADXRibbonButton RibbonMenu_Excel_PDFConvertToExcel;
		private ADXRibbonButton RibbonMenu_Excel_PDFConvertToPPT;
		private ADXRibbonButton RibbonMenu_Excel_PDFConvertToImage;
		private ADXRibbonButton RibbonMenu_Excel_PDFConvertToOther;
		private ADXRibbonMenu Ribbon_Excel_PDFManage;
		private ADXRibbonButton RibbonMenu_Excel_PDFManageSplit;
		private ADXRibbonButton RibbonMenu_Excel_PDFManageMerge;
		private ADXRibbonButton RibbonMenu_Excel_PDFManageEncryption;
		private ADXRibbonButton RibbonMenu_Excel_PDFManageDecrypt;
		private ADXRibbonButton RibbonMenu_Excel_PDFManageCompress;
		private ADXRibbonButton Ribbon_Excel_PDF;
		private ADXRibbonButton Ribbon_Excel_InsertMobileImage;
		/// <summary>
		/// Like RibbonGroup_Word_Set, this field is a button despite its group-style name.
		/// </summary>
		private ADXRibbonButton RibbonGroup_Excel_Set;
		private ADXRibbonButton Ribbon_Excel_OfficeActive;
		private ADXRibbonButton Ribbon_Excel_More11;
		private ADXRibbonButton Ribbon_Excel_More12;
		private ADXRibbonButton Ribbon_Excel_More13;
		private ADXRibbonButton Ribbon_Excel_More14;
		private ADXRibbonButton Ribbon_Excel_More15;
		private ADXRibbonButton Ribbon_Excel_More16;
    	/// <summary>
    	/// An application-events component exposes the host application's events as .NET events.
    	/// Its handlers can fire only while the add-in is loaded into that host.
    	/// </summary>
    	private ADXPowerPointAppEvents PowerPointAppEvents;
		/// <summary>
		/// A task panes manager hosts custom task panes inside one host application. Each
		/// collection item registered with it links one pane to that manager.
		/// </summary>
		private ADXPowerPointTaskPanesManager PowerPointTaskPanesManager;
		private ADXRibbonButton adxRibbonButton_ppt_OpenSide;
		/// <summary>
		/// This item ties a single pane to the PowerPoint manager above; without the item the
		/// manager has no pane to show.
		/// </summary>
		private ADXPowerPointTaskPanesCollectionItem adxPowerPointTaskPanesCollectionItem1;
		/// <summary>
		/// Word gets its own manager and collection item, because each manager serves only the
		/// application type in its class name.
		/// </summary>
		private ADXWordTaskPanesManager WordTaskPanesManager;
		private ADXWordTaskPanesCollectionItem WordResourceTaskPanes;
		private ADXWordAppEvents WordAppEvents;
		/// <summary>
		/// Excel keeps two collection items, FrmExcelResourceTaskPanes here and
		/// adxExcelTaskPanesCollectionItem1 further down, so the Excel manager can list more than
		/// one pane.
		/// </summary>
		private ADXExcelAppEvents ExcelAppEvents;
		private ADXExcelTaskPanesManager ExcelTaskPanesManager;
		private ADXExcelTaskPanesCollectionItem FrmExcelResourceTaskPanes;
		private ADXRibbonButton adxRibbonButton_word_OpenSide;
		private ADXRibbonButton Ribbon2_More1;
		/// <summary>
		/// A second set of tab fields begins here under Ribbon2 and Insert names. Whether they
		/// extend built-in tabs or add new ones depends on how each is configured, not on these
		/// declarations.
		/// </summary>
		private ADXRibbonTab adxRibbonDesignTab_Insert;
		private ADXRibbonGroup Ribbon2_Insert_Group1;
		private ADXRibbonButton Ribbon2_Insert_More1;
		private ADXRibbonButton Ribbon2_Word_More11;
		private ADXRibbonButton Ribbon2_Excel_More11;
		/// <summary>
		/// A C# identifier may contain non-ASCII letters, so this tab field's name is legal as
		/// written; any code that refers to it must use the same characters.
		/// </summary>
		private ADXRibbonTab AI助手;
		private ADXRibbonGroup adxRibbonGroup_Insert_ai;
		private ADXRibbonButton adxRibbonButton_Insert_OpenSide;
		/// <summary>
		/// This tab declares one group and one button, making it the smallest tab here.
		/// </summary>
		private ADXRibbonTab RibbonTab_Home;
		private ADXRibbonGroup RibbonGroup_PPTMould;
		private ADXRibbonButton Ribbon_Start_Mouble;
		private ADXRibbonTab adxRibbonTab_Insert;
		private ADXRibbonGroup adxRibbonGroup2;
		private ADXRibbonButton Ribbon_Insert_Logical_Graphic;
		private ADXRibbonButton Ribbon_Insert_Data_Graphic;
		private ADXRibbonButton Ribbon_Insert_Img;
		private ADXRibbonButton Ribbon_Insert_Icon;
		/// <summary>
		/// This tab holds one group with a single button.
		/// </summary>
		private ADXRibbonTab adxRibbonTab_SendToWechat;
		private ADXRibbonGroup adxRibbonGroup3;
		private ADXRibbonButton Ribbon_SendToWechat;
		private ADXRibbonButton Ribbon2_Word_AutoLayout;
		/// <summary>
		/// An ADXBackstageView customizes the File tab view. The fast command buttons declared
		/// later appear in its left-hand command list once they are attached to it.
		/// </summary>
		private ADXBackstageView adxBackstageView1;
		/// <summary>
		/// A backstage fast command button runs a command straight from the File tab's command
		/// list, without opening a page.
		/// </summary>
		private ADXBackstageFastCommandButton adxBackstageFastCommandButton_AINew;
		private ADXRibbonButton adxRBtn_Open_Curr_Dir;
		private ADXRibbonButton adxRBtn_Ppt_Open_Curr_Dir;
		private ADXRibbonButton adxRBtn_Word_Open_Curr_Dir;
		private ADXRibbonButton adxRBtn_DataType_Conv;
		/// <summary>
		/// An ADXRibbonSplitButton joins a clickable main part to a drop-down part; an
		/// ADXRibbonMenu usually supplies the drop-down, and this block declares them in pairs.
		/// </summary>
		private ADXRibbonSplitButton adxRibbonSplitButton1;
		/// <summary>
		/// Despite its RBtn prefix, this field is a menu, not a button.
		/// </summary>
		private ADXRibbonMenu adxRBtn_RepeatNum;
		private ADXRibbonButton adxRibbonButton_RepeatNum;
		private ADXRibbonButton adxRibbonButton_NoColor_FillRepeat;
		private ADXRibbonButton adxRBtn_Clear_Repeat;
		private ADXRibbonButton adxRBtn_Repeat_NoRepeat;
		private ADXRibbonButton adxRBtn_Add_Sub;
		private ADXRibbonSplitButton adxRibbonSplitButton2;
		private ADXRibbonMenu adxRibbonMenu1;
		private ADXRibbonButton adxRibbonButton_Conv_Img_format;
		private ADXRibbonButton adxRibbonButton_Standar_PicSize;
		private ADXRibbonButton adxRibbonButton_ScaleImg;
		private ADXRibbonButton adxRibbonButton_Img_AddWatering;
		private ADXRibbonButton adxRibbonButton_ImgTogether;
		private ADXRibbonButton adxRibbonButton_bacth_DownFile;
		private ADXRibbonSplitButton adxRibbonSplitButton_moreTool;
		private ADXRibbonMenu adxRibbonMenu2;
		private ADXRibbonButton ribbonb_MoreTool1;
		private ADXRibbonButton ribbonb_MoreTool2;
		private ADXRibbonButton ribbonb_MoreTool3;
		private ADXRibbonButton ribbonb_MoreTool4;
		private ADXRibbonButton ribbonb_MoreTool5;
		private ADXRibbonButton ribbonb_MoreTool6;
		private ADXRibbonSplitButton adxRibbonSplitButton_moreTool_Excel;
		private ADXRibbonMenu adxRibbonMenu3;
		private ADXRibbonButton ribbonb_Excel_MoreTool1;
		private ADXRibbonButton ribbonb_Excel_MoreTool2;
		private ADXRibbonButton ribbonb_Excel_MoreTool3;
		private ADXRibbonButton ribbonb_Excel_MoreTool4;
		private ADXRibbonButton ribbonb_Excel_MoreTool5;
		private ADXRibbonButton ribbonb_Excel_MoreTool6;
		private ADXRibbonSplitButton adxRibbonSplitButton_moreTool_Word;
		private ADXRibbonMenu adxRibbonMenu4;
		private ADXRibbonButton ribbonb_Word_MoreTool1;
		private ADXRibbonButton ribbonb_Word_MoreTool2;
		private ADXRibbonButton ribbonb_Word_MoreTool3;
		private ADXRibbonButton ribbonb_Word_MoreTool4;
		private ADXRibbonButton ribbonb_Word_MoreTool5;
		private ADXRibbonButton ribbonb_Word_MoreTool6;
		/// <summary>
		/// This is the second Excel task pane item, separate from FrmExcelResourceTaskPanes, and it
		/// needs its own pane registration.
		/// </summary>
		private ADXExcelTaskPanesCollectionItem adxExcelTaskPanesCollectionItem1;
		private ADXRibbonSplitButton adxRibbonSplitButton3;
		private ADXRibbonMenu adxRibbonMenu5;
		private ADXRibbonButton rbtn_retTxt;
		private ADXRibbonButton rbtn_retNumber;
		private ADXRibbonButton rbtn_RetLetters;
		private ADXRibbonButton rbtn_QuTxt;
		private ADXRibbonButton rbtn_QuNumber;
		private ADXRibbonButton rbtn_QuLetters;
		private ADXRibbonButton rbtn_RetPointNumber;
		private ADXRibbonButton rbtn_DelSpaces_Cell;
		private ADXRibbonButton rbtn_Print_current_Page;
		private ADXRibbonButton rbtn_Conv_AcountSize;
		private ADXRibbonButton adxRibbonBtn_Batch_Import_Pic;
		private ADXRibbonButton afxrBtn_BatchPrintFile;
		private ADXRibbonButton adxRibbonButton_En_De;
		private ADXRibbonButton adxRBtn_Random_Number_Gen;
		private ADXRibbonButton rbtn_DelSpaces_Cell_Up;
		private ADXRibbonButton adxRBtn_SapceCell_Up;
		private ADXRibbonButton adxRBtn_SapceCell_Down;
		/// <summary>
		/// This is one of nine split buttons, numbered 1 to 9, plus three moreTool variants. Each
		/// is declared next to a menu field that can serve as its drop-down.
		/// </summary>
		private ADXRibbonSplitButton adxRibbonSplitButton4;
		private ADXRibbonMenu adxRibbonMenu6;
		private ADXRibbonButton adxRBtn_Extract_Phone;
		private ADXRibbonButton adxRBtn_Extract_EMail;
		private ADXRibbonButton adxRBtn_Extract_Url;
		private ADXRibbonButton adxRBtn_Extract_HyperLInk;
		private ADXRibbonButton adxRBtn_Extract_Date;
		private ADXRibbonButton adxRBtn_Extract_NumValue;
		private ADXRibbonButton adxRBtn_Extract_CardID;
		private ADXRibbonButton adxRBtn_FindPos;
		private ADXRibbonButton adxRBtn_TxtProcess;
		/// <summary>
		/// Split buttons 5, 6 and 7 are declared back to back with their menus, before the
		/// text-editing buttons that follow.
		/// </summary>
		private ADXRibbonSplitButton adxRibbonSplitButton5;
		private ADXRibbonMenu adxRibbonMenu7;
		private ADXRibbonSplitButton adxRibbonSplitButton6;
		private ADXRibbonMenu adxRibbonMenu8;
		private ADXRibbonSplitButton adxRibbonSplitButton7;
		private ADXRibbonMenu adxRibbonMenu9;
		private ADXRibbonGroup adxRibbonGroup4;
		private ADXRibbonGroup adxRibbonGroup5;
		private ADXRibbonButton adxRBtn_InsertTxtToStart;
		private ADXRibbonButton adxRBtn_InsertTxtToMid;
		private ADXRibbonButton adxRBtn_InsertTxtToTail;
		private ADXRibbonButton adxRBtn_DelStartTxt;
		private ADXRibbonButton adxRBtn_DelMidTxt;
		private ADXRibbonButton adxRBtn_DelTailTxt;
		private ADXRibbonButton adxRBtn_InterceptStartTxt;
		private ADXRibbonButton adxRBtn_InterceptMidTxt;
		private ADXRibbonButton adxRBtn_InterceptTailTxt;
		private ADXRibbonSplitButton adxRibbonSplitButton8;
		private ADXRibbonMenu adxRibbonMenu10;
		private ADXRibbonButton adxRBtn_DelStartSpace;
		private ADXRibbonButton adxRBtn_DelMidSpace;
		private ADXRibbonButton adxRBtn_DelTailSpace;
		/// <summary>
		/// The space and character removal buttons share one block; their behaviour lives wherever
		/// their click events are handled.
		/// </summary>
		private ADXRibbonButton adxRBtn_Del_InVisibleChar;
		/// <summary>
		/// This is a second fast command button for the backstage view, alongside the two others
		/// declared elsewhere in the region.
		/// </summary>
		private ADXBackstageFastCommandButton adxBackstageFastCommandButton_OpenFileDir;
		private ADXRibbonGroup adxRibbonGroup7;
		private ADXRibbonButton adxRibbonButton1;
		private ADXRibbonSplitButton adxRibbonSplitButton9;
		private ADXRibbonMenu adxRibbonMenu11;
		private ADXRibbonButton adxRBtn_Gregorian_Conv_LunarCalendar;
		private ADXRibbonButton adxRBtn_UnifiedDateConv;
		private ADXRibbonButton adxRBtn_GetStdTime;
		private ADXRibbonButton adxRBtn_DelHiddenRowCol;
		private ADXRibbonButton adxRibbonBtn_Find_Indication;
		private ADXRibbonButton adxRBtn_Batch_Build_PayCheck;
		private ADXRibbonButton adxRBtn_DisHiddenRowCol;
		private ADXRibbonButton adxRBtn_Sep_InsertRow;
		private ADXRibbonButton adxRBtn_SepRow_Indecation;
		private ADXRibbonButton adxRBtn_BatchChageRH;
		private ADXRibbonButton adxRBtn_ClearInterferenceSymbol;
		/// <summary>
		/// An ADXRibbonCheckBox keeps a pressed or unpressed state that persists between clicks.
		/// Unlike the buttons around it, it can be read as an on/off value.
		/// </summary>
		private ADXRibbonCheckBox adxRCheckBox_IndicationEqualCell;
		private ADXRibbonButton adxRBtn_ReverseSelection;
		private ADXRibbonButton afxRBtn_BatchBuild2dCode;
		private ADXRibbonButton adxRBtn_MergeCellAndTotal;
		private ADXRibbonButton adxRBtn_TxtSplitCol;
		private ADXRibbonButton adxRBtn_CellCumtonFormat;
		private ADXRibbonButton adxRBtn_SelCont2dCode;
		private ADXRibbonButton afxRBtn_CondiValue;
		private ADXRibbonButton adxRBtn_HorConvVor;
		private ADXRibbonButton adxRBtn_SinglePagePrintOpti;
		private ADXRibbonButton adxRBtn_FormatedCpy;
		private ADXRibbonButton adxRBtn_CpyFormula;
		private ADXRibbonButton adxRBtn_DelCellKeepFormula;
		private ADXRibbonButton adxRbtn_SplitWorksSheetHori;
		/// <summary>
		/// This is the third backstage fast command; together with the buttons named AiPPT_Build
		/// elsewhere, it gives the same command several entry points.
		/// </summary>
		private ADXBackstageFastCommandButton adxBackstageFastCommandButton_AiPPT_Build;
		private ADXRibbonGroup adxRibbonGroup8;
		private ADXRibbonButton adxRBtn_AiPPT_Build;
		/// <summary>
		/// This tab declares one group and more-liner buttons. Similar five-button more-liner sets
		/// exist for the start, PPT, Word and Excel areas.
		/// </summary>
		private ADXRibbonTab RibbonTab_AIPPT;
		private ADXRibbonGroup adxRibbonGroup9;
		private ADXRibbonButton Menu_RBtn_AiPPT_Build;
		private ADXRibbonButton Menu_RBtn_MoreLiner1;
		private ADXRibbonButton Menu_RBtn_MoreLiner2;
		private ADXRibbonButton Menu_RBtn_MoreLiner3;
		private ADXRibbonButton Menu_RBtn_MoreLiner4;
		private ADXRibbonButton Menu_RBtn_MoreLiner5;
		private ADXRibbonButton Start_Menu_RBtn_MoreLiner1;
		private ADXRibbonButton Start_Menu_RBtn_MoreLiner2;
		private ADXRibbonButton Start_Menu_RBtn_MoreLiner3;
		private ADXRibbonButton Start_Menu_RBtn_MoreLiner4;
		private ADXRibbonButton Start_Menu_RBtn_MoreLiner5;
		private ADXRibbonButton Menu_RBtn_PPT_MoreLiner1;
		private ADXRibbonButton Menu_RBtn_PPT_MoreLiner2;
		private ADXRibbonButton Menu_RBtn_PPT_MoreLiner3;
		private ADXRibbonButton Menu_RBtn_PPT_MoreLiner4;
		private ADXRibbonButton Menu_RBtn_PPT_MoreLiner5;
		private ADXRibbonButton Menu_RBtn_Word_MoreLiner1;
		private ADXRibbonButton Menu_RBtn_Word_MoreLiner2;
		private ADXRibbonButton Menu_RBtn_Word_MoreLiner3;
		private ADXRibbonButton Menu_RBtn_Word_MoreLiner4;
		private ADXRibbonButton Menu_RBtn_Word_MoreLiner5;
		/// <summary>
		/// This group precedes the five Excel more-liner buttons, which follow the same 1 to 5
		/// numbering as the other host sets.
		/// </summary>
		private ADXRibbonGroup adxRibbonGroup10;
		private ADXRibbonButton Menu_RBtn_Excel_MoreLiner1;
		private ADXRibbonButton Menu_RBtn_Excel_MoreLiner2;
		private ADXRibbonButton Menu_RBtn_Excel_MoreLiner3;
		private ADXRibbonButton Menu_RBtn_Excel_MoreLiner4;
		private ADXRibbonButton Menu_RBtn_Excel_MoreLiner5;
		/// <summary>
		/// This is the last designer field, an Excel side-pane button that matches the PowerPoint,
		/// Word and Insert OpenSide buttons above.
		/// </summary>
		private ADXRibbonButton adxRibbonButton_excel_OpenSide;
		#endregion
	}
}
