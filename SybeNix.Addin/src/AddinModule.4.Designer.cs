using System.Drawing;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace SybeNix.Addin
{
	public partial class AddinModule
	{
		private void InitializeComponentPart5()
		{
			// 
			// Ribbon2_Insert_Group1
			// 
			this.Ribbon2_Insert_Group1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon2_Insert_Group1.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon2_Insert_Group1.Visible = false;
			// 
			// Ribbon2_Insert_More1
			// 
			this.Ribbon2_Insert_More1.Caption = "更多资源";
			this.Ribbon2_Insert_More1.Glyph = global::SybeNix.Addin.Properties.Resources.ppt_more_linggan;
			this.Ribbon2_Insert_More1.Id = "Ribbon2_Insert_More1";
			this.Ribbon2_Insert_More1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon2_Insert_More1.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon2_Insert_More1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// AI助手
			// 
			this.AI助手.Caption = "AI";
			this.AI助手.Controls.Add(this.adxRibbonGroup_Insert_ai);
			this.AI助手.Controls.Add(this.adxRibbonGroup7);
			this.AI助手.Controls.Add(this.adxRibbonGroup8);
			this.AI助手.Id = "adxRibbonTab_139656e17ae34cd1ae4598e391fa67f6";
			this.AI助手.IdMso = "TabHome";
			this.AI助手.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// adxRibbonGroup_Insert_ai
			// 
			this.adxRibbonGroup_Insert_ai.Caption = "人工智能";
			this.adxRibbonGroup_Insert_ai.Controls.Add(this.adxRibbonButton_Insert_OpenSide);
			this.adxRibbonGroup_Insert_ai.Id = "adxRibbonGroup_Insert_ai";
			this.adxRibbonGroup_Insert_ai.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup_Insert_ai.InsertBeforeIdMso = "GroupClipboard";
			this.adxRibbonGroup_Insert_ai.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// adxRibbonButton_Insert_OpenSide
			// 
			this.adxRibbonButton_Insert_OpenSide.Caption = "AI助手";
			this.adxRibbonButton_Insert_OpenSide.Glyph = global::SybeNix.Addin.Properties.Resources.chatgpt;
			this.adxRibbonButton_Insert_OpenSide.Id = "adxRibbonButton_Insert_OpenSide";
			this.adxRibbonButton_Insert_OpenSide.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButton_Insert_OpenSide.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.adxRibbonButton_Insert_OpenSide.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// adxRibbonGroup7
			// 
			this.adxRibbonGroup7.Controls.Add(this.adxRibbonButton1);
			this.adxRibbonGroup7.Id = "adxRibbonGroup_528352f7ee8044bc92204564321c47d2";
			this.adxRibbonGroup7.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup7.InsertBeforeIdMso = "GroupClipboard";
			this.adxRibbonGroup7.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.adxRibbonGroup7.Visible = false;
			// 
			// adxRibbonButton1
			// 
			this.adxRibbonButton1.Caption = "打开文件目录";
			this.adxRibbonButton1.Id = "adxRibbonButton_eb8fbd87488d4e1ca572da8b2454a062";
			this.adxRibbonButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButton1.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.adxRibbonButton1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// adxRibbonGroup8
			// 
			this.adxRibbonGroup8.Caption = "AI";
			this.adxRibbonGroup8.Controls.Add(this.adxRBtn_AiPPT_Build);
			this.adxRibbonGroup8.Controls.Add(this.Start_Menu_RBtn_MoreLiner1);
			this.adxRibbonGroup8.Controls.Add(this.Start_Menu_RBtn_MoreLiner2);
			this.adxRibbonGroup8.Controls.Add(this.Start_Menu_RBtn_MoreLiner3);
			this.adxRibbonGroup8.Controls.Add(this.Start_Menu_RBtn_MoreLiner4);
			this.adxRibbonGroup8.Controls.Add(this.Start_Menu_RBtn_MoreLiner5);
			this.adxRibbonGroup8.Id = "adxRibbonGroup_caa8914d20d848899de4ed833a6e5529";
			this.adxRibbonGroup8.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup8.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// adxRBtn_AiPPT_Build
			// 
			this.adxRBtn_AiPPT_Build.Caption = "AI生成PPT";
			this.adxRBtn_AiPPT_Build.Glyph = global::SybeNix.Addin.Properties.Resources.aippt_icon1;
			this.adxRBtn_AiPPT_Build.Id = "adxRBtn_AiPPT_Build";
			this.adxRBtn_AiPPT_Build.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRBtn_AiPPT_Build.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.adxRBtn_AiPPT_Build.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// RibbonTab_Home
			// 
			this.RibbonTab_Home.Caption = "开始";
			this.RibbonTab_Home.Controls.Add(this.RibbonGroup_PPTMould);
			this.RibbonTab_Home.Id = "RibbonTab_Home";
			this.RibbonTab_Home.IdMso = "TabHome";
			this.RibbonTab_Home.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// RibbonGroup_PPTMould
			// 
			this.RibbonGroup_PPTMould.Caption = "模板";
			this.RibbonGroup_PPTMould.Controls.Add(this.Ribbon_Start_Mouble);
			this.RibbonGroup_PPTMould.Id = "RibbonGroup_PPTMould";
			this.RibbonGroup_PPTMould.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.RibbonGroup_PPTMould.InsertBeforeIdMso = "GroupClipboard";
			this.RibbonGroup_PPTMould.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// Ribbon_Start_Mouble
			// 
			this.Ribbon_Start_Mouble.Caption = "模板";
			this.Ribbon_Start_Mouble.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Mouble;
			this.Ribbon_Start_Mouble.Id = "Ribbon_Start_Mouble";
			this.Ribbon_Start_Mouble.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon_Start_Mouble.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon_Start_Mouble.ScreenTip = "模板库";
			this.Ribbon_Start_Mouble.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// adxRibbonTab_Insert
			// 
			this.adxRibbonTab_Insert.Caption = "插入";
			this.adxRibbonTab_Insert.Controls.Add(this.adxRibbonGroup2);
			this.adxRibbonTab_Insert.Id = "adxRibbonTab_1f50f58d0e284910943fc635e1ab1d32";
			this.adxRibbonTab_Insert.IdMso = "TabInsert";
			this.adxRibbonTab_Insert.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// adxRibbonGroup2
			// 
			this.adxRibbonGroup2.Caption = "素材";
			this.adxRibbonGroup2.Controls.Add(this.Ribbon_Insert_Logical_Graphic);
			this.adxRibbonGroup2.Controls.Add(this.Ribbon_Insert_Data_Graphic);
			this.adxRibbonGroup2.Controls.Add(this.Ribbon_Insert_Img);
			this.adxRibbonGroup2.Controls.Add(this.Ribbon_Insert_Icon);
			this.adxRibbonGroup2.Id = "adxRibbonGroup_79aec0f895b540ff9d26c85d4a938b40";
			this.adxRibbonGroup2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup2.InsertAfterIdMso = "GroupInsertIllustrations";
			this.adxRibbonGroup2.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// Ribbon_Insert_Logical_Graphic
			// 
			this.Ribbon_Insert_Logical_Graphic.Caption = "逻辑图表";
			this.Ribbon_Insert_Logical_Graphic.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Logical_Graphic;
			this.Ribbon_Insert_Logical_Graphic.Id = "Ribbon_Insert_Logical_Graphic";
			this.Ribbon_Insert_Logical_Graphic.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon_Insert_Logical_Graphic.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon_Insert_Logical_Graphic.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// Ribbon_Insert_Data_Graphic
			// 
			this.Ribbon_Insert_Data_Graphic.Caption = "数据图表";
			this.Ribbon_Insert_Data_Graphic.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Data_Graphic;
			this.Ribbon_Insert_Data_Graphic.Id = "Ribbon_Insert_Data_Graphic";
			this.Ribbon_Insert_Data_Graphic.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon_Insert_Data_Graphic.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon_Insert_Data_Graphic.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// Ribbon_Insert_Img
			// 
			this.Ribbon_Insert_Img.Caption = "图片";
			this.Ribbon_Insert_Img.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Img;
			this.Ribbon_Insert_Img.Id = "Ribbon_Insert_Img";
			this.Ribbon_Insert_Img.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon_Insert_Img.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon_Insert_Img.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// Ribbon_Insert_Icon
			// 
			this.Ribbon_Insert_Icon.Caption = "图标";
			this.Ribbon_Insert_Icon.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_Icon;
			this.Ribbon_Insert_Icon.Id = "Ribbon_Insert_Icon";
			this.Ribbon_Insert_Icon.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon_Insert_Icon.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon_Insert_Icon.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// adxRibbonTab_SendToWechat
			// 
			this.adxRibbonTab_SendToWechat.Caption = "发送到微信";
			this.adxRibbonTab_SendToWechat.Controls.Add(this.adxRibbonGroup3);
			this.adxRibbonTab_SendToWechat.Id = "adxRibbonTab_de4a663f92684e0ea1f93f89cb3c4808";
			this.adxRibbonTab_SendToWechat.IdMso = "TabHome";
			this.adxRibbonTab_SendToWechat.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// adxRibbonGroup3
			// 
			this.adxRibbonGroup3.Caption = "文件传输";
			this.adxRibbonGroup3.Controls.Add(this.Ribbon_SendToWechat);
			this.adxRibbonGroup3.Id = "adxRibbonGroup_43fb2c9b13de449ea22f36f8fe5f35d7";
			this.adxRibbonGroup3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup3.InsertAfterIdMso = "GroupClipboard";
			this.adxRibbonGroup3.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// Ribbon_SendToWechat
			// 
			this.Ribbon_SendToWechat.Caption = "发送到微信";
			this.Ribbon_SendToWechat.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_SendToWechat;
			this.Ribbon_SendToWechat.Id = "Ribbon_SendToWechat";
			this.Ribbon_SendToWechat.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Ribbon_SendToWechat.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Ribbon_SendToWechat.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// adxBackstageView1
			// 
			this.adxBackstageView1.Controls.Add(this.adxBackstageFastCommandButton_AINew);
			this.adxBackstageView1.Controls.Add(this.adxBackstageFastCommandButton_OpenFileDir);
			this.adxBackstageView1.Controls.Add(this.adxBackstageFastCommandButton_AiPPT_Build);
			this.adxBackstageView1.Id = "adxBackstageView_f3b3e48238444fbab9441fc4f2881bfb";
			this.adxBackstageView1.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// adxBackstageFastCommandButton_AINew
			// 
			this.adxBackstageFastCommandButton_AINew.Caption = "从AI创建";
			this.adxBackstageFastCommandButton_AINew.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.adxBackstageFastCommandButton_AINew.Id = "adxBackstageFastCommandButton_AINew";
			this.adxBackstageFastCommandButton_AINew.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxBackstageFastCommandButton_AINew.InsertAfterId = "TabInfo";
			this.adxBackstageFastCommandButton_AINew.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.adxBackstageFastCommandButton_AINew.OnClick += new AddinExpress.MSO.ADXRibbonOnClick_EventHandler(this.adxBackstageFastCommandButton_AINew_OnClick);
			// 
			// adxBackstageFastCommandButton_OpenFileDir
			// 
			this.adxBackstageFastCommandButton_OpenFileDir.Caption = "打开文件目录";
			this.adxBackstageFastCommandButton_OpenFileDir.Id = "adxBackstageFastCommandButton_OpenFileDir";
			this.adxBackstageFastCommandButton_OpenFileDir.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxBackstageFastCommandButton_OpenFileDir.InsertAfterId = "FileSave";
			this.adxBackstageFastCommandButton_OpenFileDir.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.adxBackstageFastCommandButton_OpenFileDir.OnClick += new AddinExpress.MSO.ADXRibbonOnClick_EventHandler(this.adxBackstageFastCommandButton_OpenFileDir_OnClick);
			// 
			// adxBackstageFastCommandButton_AiPPT_Build
			// 
			this.adxBackstageFastCommandButton_AiPPT_Build.Caption = "AI生成PPT";
			this.adxBackstageFastCommandButton_AiPPT_Build.Id = "adxBackstageFastCommandButton_AiPPT_Build";
			this.adxBackstageFastCommandButton_AiPPT_Build.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxBackstageFastCommandButton_AiPPT_Build.InsertAfterId = "FileSave";
			this.adxBackstageFastCommandButton_AiPPT_Build.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.adxBackstageFastCommandButton_AiPPT_Build.OnClick += new AddinExpress.MSO.ADXRibbonOnClick_EventHandler(this.adxBackstageFastCommandButton_AiPPT_Build_OnClick);
			// 
			// RibbonTab_AIPPT
			// 
			this.RibbonTab_AIPPT.Caption = "AIPPT";
			this.RibbonTab_AIPPT.Controls.Add(this.adxRibbonGroup9);
			this.RibbonTab_AIPPT.Id = "RibbonTab_AIPPT";
			this.RibbonTab_AIPPT.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// adxRibbonGroup9
			// 
			this.adxRibbonGroup9.Controls.Add(this.Menu_RBtn_AiPPT_Build);
			this.adxRibbonGroup9.Controls.Add(this.Menu_RBtn_MoreLiner1);
			this.adxRibbonGroup9.Controls.Add(this.Menu_RBtn_MoreLiner2);
			this.adxRibbonGroup9.Controls.Add(this.Menu_RBtn_MoreLiner3);
			this.adxRibbonGroup9.Controls.Add(this.Menu_RBtn_MoreLiner4);
			this.adxRibbonGroup9.Controls.Add(this.Menu_RBtn_MoreLiner5);
			this.adxRibbonGroup9.Id = "adxRibbonGroup_338ccbe848f147bf884ac0c2087ab30a";
			this.adxRibbonGroup9.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup9.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			// 
			// Menu_RBtn_AiPPT_Build
			// 
			this.Menu_RBtn_AiPPT_Build.Caption = "AI生成PPT";
			this.Menu_RBtn_AiPPT_Build.Glyph = global::SybeNix.Addin.Properties.Resources.aippt_icon2;
			this.Menu_RBtn_AiPPT_Build.Id = "Menu_RBtn_AiPPT_Build";
			this.Menu_RBtn_AiPPT_Build.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_AiPPT_Build.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Menu_RBtn_AiPPT_Build.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// Menu_RBtn_MoreLiner1
			// 
			this.Menu_RBtn_MoreLiner1.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_MoreLiner1.Id = "Menu_RBtn_MoreLiner1";
			this.Menu_RBtn_MoreLiner1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_MoreLiner1.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Menu_RBtn_MoreLiner1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_MoreLiner1.Visible = false;
			// 
			// Menu_RBtn_MoreLiner2
			// 
			this.Menu_RBtn_MoreLiner2.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_MoreLiner2.Id = "Menu_RBtn_MoreLiner2";
			this.Menu_RBtn_MoreLiner2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_MoreLiner2.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Menu_RBtn_MoreLiner2.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_MoreLiner2.Visible = false;
			// 
			// Menu_RBtn_MoreLiner3
			// 
			this.Menu_RBtn_MoreLiner3.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_MoreLiner3.Id = "Menu_RBtn_MoreLiner3";
			this.Menu_RBtn_MoreLiner3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_MoreLiner3.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Menu_RBtn_MoreLiner3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_MoreLiner3.Visible = false;
			// 
			// Menu_RBtn_MoreLiner4
			// 
			this.Menu_RBtn_MoreLiner4.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_MoreLiner4.Id = "Menu_RBtn_MoreLiner4";
			this.Menu_RBtn_MoreLiner4.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_MoreLiner4.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Menu_RBtn_MoreLiner4.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_MoreLiner4.Visible = false;
			// 
			// Menu_RBtn_MoreLiner5
			// 
			this.Menu_RBtn_MoreLiner5.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_MoreLiner5.Id = "Menu_RBtn_MoreLiner5";
			this.Menu_RBtn_MoreLiner5.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_MoreLiner5.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Menu_RBtn_MoreLiner5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_MoreLiner5.Visible = false;
			// 
			// Start_Menu_RBtn_MoreLiner1
			// 
			this.Start_Menu_RBtn_MoreLiner1.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Start_Menu_RBtn_MoreLiner1.Id = "Start_Menu_RBtn_MoreLiner1";
			this.Start_Menu_RBtn_MoreLiner1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Start_Menu_RBtn_MoreLiner1.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Start_Menu_RBtn_MoreLiner1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Start_Menu_RBtn_MoreLiner1.Visible = false;
			// 
			// Start_Menu_RBtn_MoreLiner2
			// 
			this.Start_Menu_RBtn_MoreLiner2.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Start_Menu_RBtn_MoreLiner2.Id = "Start_Menu_RBtn_MoreLiner2";
			this.Start_Menu_RBtn_MoreLiner2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Start_Menu_RBtn_MoreLiner2.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Start_Menu_RBtn_MoreLiner2.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Start_Menu_RBtn_MoreLiner2.Visible = false;
			// 
			// Start_Menu_RBtn_MoreLiner3
			// 
			this.Start_Menu_RBtn_MoreLiner3.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Start_Menu_RBtn_MoreLiner3.Id = "Start_Menu_RBtn_MoreLiner3";
			this.Start_Menu_RBtn_MoreLiner3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Start_Menu_RBtn_MoreLiner3.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Start_Menu_RBtn_MoreLiner3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Start_Menu_RBtn_MoreLiner3.Visible = false;
			// 
			// Start_Menu_RBtn_MoreLiner4
			// 
			this.Start_Menu_RBtn_MoreLiner4.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Start_Menu_RBtn_MoreLiner4.Id = "Start_Menu_RBtn_MoreLiner4";
			this.Start_Menu_RBtn_MoreLiner4.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Start_Menu_RBtn_MoreLiner4.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Start_Menu_RBtn_MoreLiner4.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Start_Menu_RBtn_MoreLiner4.Visible = false;
			// 
			// Start_Menu_RBtn_MoreLiner5
			// 
			this.Start_Menu_RBtn_MoreLiner5.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Start_Menu_RBtn_MoreLiner5.Id = "Start_Menu_RBtn_MoreLiner5";
			this.Start_Menu_RBtn_MoreLiner5.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Start_Menu_RBtn_MoreLiner5.Ribbons = ((AddinExpress.MSO.ADXRibbons) (((AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel | AddinExpress.MSO.ADXRibbons.ADXRibbon_Word) | AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint)));
			this.Start_Menu_RBtn_MoreLiner5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Start_Menu_RBtn_MoreLiner5.Visible = false;
			// 
			// Menu_RBtn_PPT_MoreLiner1
			// 
			this.Menu_RBtn_PPT_MoreLiner1.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_PPT_MoreLiner1.Id = "Menu_RBtn_PPT_MoreLiner1";
			this.Menu_RBtn_PPT_MoreLiner1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_PPT_MoreLiner1.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint;
			this.Menu_RBtn_PPT_MoreLiner1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_PPT_MoreLiner1.Visible = false;
			// 
			// Menu_RBtn_PPT_MoreLiner2
			// 
			this.Menu_RBtn_PPT_MoreLiner2.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_PPT_MoreLiner2.Id = "Menu_RBtn_PPT_MoreLiner2";
			this.Menu_RBtn_PPT_MoreLiner2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_PPT_MoreLiner2.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint;
			this.Menu_RBtn_PPT_MoreLiner2.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_PPT_MoreLiner2.Visible = false;
			// 
			// Menu_RBtn_PPT_MoreLiner3
			// 
			this.Menu_RBtn_PPT_MoreLiner3.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_PPT_MoreLiner3.Id = "Menu_RBtn_PPT_MoreLiner3";
			this.Menu_RBtn_PPT_MoreLiner3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_PPT_MoreLiner3.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint;
			this.Menu_RBtn_PPT_MoreLiner3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_PPT_MoreLiner3.Visible = false;
			// 
			// Menu_RBtn_PPT_MoreLiner4
			// 
			this.Menu_RBtn_PPT_MoreLiner4.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_PPT_MoreLiner4.Id = "Menu_RBtn_PPT_MoreLiner4";
			this.Menu_RBtn_PPT_MoreLiner4.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_PPT_MoreLiner4.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint;
			this.Menu_RBtn_PPT_MoreLiner4.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_PPT_MoreLiner4.Visible = false;
			// 
			// Menu_RBtn_PPT_MoreLiner5
			// 
			this.Menu_RBtn_PPT_MoreLiner5.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_PPT_MoreLiner5.Id = "Menu_RBtn_PPT_MoreLiner5";
			this.Menu_RBtn_PPT_MoreLiner5.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_PPT_MoreLiner5.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_PowerPoint;
			this.Menu_RBtn_PPT_MoreLiner5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_PPT_MoreLiner5.Visible = false;
			// 
			// Menu_RBtn_Word_MoreLiner1
			// 
			this.Menu_RBtn_Word_MoreLiner1.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Word_MoreLiner1.Id = "Menu_RBtn_Word_MoreLiner1";
			this.Menu_RBtn_Word_MoreLiner1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Word_MoreLiner1.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Word;
			this.Menu_RBtn_Word_MoreLiner1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Word_MoreLiner1.Visible = false;
			// 
			// Menu_RBtn_Word_MoreLiner2
			// 
			this.Menu_RBtn_Word_MoreLiner2.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Word_MoreLiner2.Id = "Menu_RBtn_Word_MoreLiner2";
			this.Menu_RBtn_Word_MoreLiner2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Word_MoreLiner2.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Word;
			this.Menu_RBtn_Word_MoreLiner2.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Word_MoreLiner2.Visible = false;
			// 
			// Menu_RBtn_Word_MoreLiner3
			// 
			this.Menu_RBtn_Word_MoreLiner3.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Word_MoreLiner3.Id = "Menu_RBtn_Word_MoreLiner3";
			this.Menu_RBtn_Word_MoreLiner3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Word_MoreLiner3.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Word;
			this.Menu_RBtn_Word_MoreLiner3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Word_MoreLiner3.Visible = false;
			// 
			// Menu_RBtn_Word_MoreLiner4
			// 
			this.Menu_RBtn_Word_MoreLiner4.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Word_MoreLiner4.Id = "Menu_RBtn_Word_MoreLiner4";
			this.Menu_RBtn_Word_MoreLiner4.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Word_MoreLiner4.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Word;
			this.Menu_RBtn_Word_MoreLiner4.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Word_MoreLiner4.Visible = false;
			// 
			// Menu_RBtn_Word_MoreLiner5
			// 
			this.Menu_RBtn_Word_MoreLiner5.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Word_MoreLiner5.Id = "Menu_RBtn_Word_MoreLiner5";
			this.Menu_RBtn_Word_MoreLiner5.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Word_MoreLiner5.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Word;
			this.Menu_RBtn_Word_MoreLiner5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Word_MoreLiner5.Visible = false;
			// 
			// adxRibbonGroup10
			// 
			this.adxRibbonGroup10.Caption = "AI";
			this.adxRibbonGroup10.Controls.Add(this.adxRibbonButton_excel_OpenSide);
			this.adxRibbonGroup10.Controls.Add(this.Menu_RBtn_Excel_MoreLiner1);
			this.adxRibbonGroup10.Controls.Add(this.Menu_RBtn_Excel_MoreLiner2);
			this.adxRibbonGroup10.Controls.Add(this.Menu_RBtn_Excel_MoreLiner3);
			this.adxRibbonGroup10.Controls.Add(this.Menu_RBtn_Excel_MoreLiner4);
			this.adxRibbonGroup10.Controls.Add(this.Menu_RBtn_Excel_MoreLiner5);
			this.adxRibbonGroup10.Id = "adxRibbonGroup_e496379b29df4b2a9d9ccbcc45283367";
			this.adxRibbonGroup10.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup10.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel;
			// 
			// Menu_RBtn_Excel_MoreLiner1
			// 
			this.Menu_RBtn_Excel_MoreLiner1.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Excel_MoreLiner1.Id = "Menu_RBtn_Excel_MoreLiner1";
			this.Menu_RBtn_Excel_MoreLiner1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Excel_MoreLiner1.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel;
			this.Menu_RBtn_Excel_MoreLiner1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Excel_MoreLiner1.Visible = false;
			// 
			// Menu_RBtn_Excel_MoreLiner2
			// 
			this.Menu_RBtn_Excel_MoreLiner2.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Excel_MoreLiner2.Id = "Menu_RBtn_Excel_MoreLiner2";
			this.Menu_RBtn_Excel_MoreLiner2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Excel_MoreLiner2.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel;
			this.Menu_RBtn_Excel_MoreLiner2.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Excel_MoreLiner2.Visible = false;
			// 
			// Menu_RBtn_Excel_MoreLiner3
			// 
			this.Menu_RBtn_Excel_MoreLiner3.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Excel_MoreLiner3.Id = "Menu_RBtn_Excel_MoreLiner3";
			this.Menu_RBtn_Excel_MoreLiner3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Excel_MoreLiner3.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel;
			this.Menu_RBtn_Excel_MoreLiner3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Excel_MoreLiner3.Visible = false;
			// 
			// Menu_RBtn_Excel_MoreLiner4
			// 
			this.Menu_RBtn_Excel_MoreLiner4.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Excel_MoreLiner4.Id = "Menu_RBtn_Excel_MoreLiner4";
			this.Menu_RBtn_Excel_MoreLiner4.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Excel_MoreLiner4.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel;
			this.Menu_RBtn_Excel_MoreLiner4.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Excel_MoreLiner4.Visible = false;
			// 
			// Menu_RBtn_Excel_MoreLiner5
			// 
			this.Menu_RBtn_Excel_MoreLiner5.Glyph = global::SybeNix.Addin.Properties.Resources.ai_new;
			this.Menu_RBtn_Excel_MoreLiner5.Id = "Menu_RBtn_Excel_MoreLiner5";
			this.Menu_RBtn_Excel_MoreLiner5.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Menu_RBtn_Excel_MoreLiner5.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel;
			this.Menu_RBtn_Excel_MoreLiner5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			this.Menu_RBtn_Excel_MoreLiner5.Visible = false;
			// 
			// adxRibbonButton_excel_OpenSide
			// 
			this.adxRibbonButton_excel_OpenSide.Caption = "AI助手";
			this.adxRibbonButton_excel_OpenSide.Glyph = global::SybeNix.Addin.Properties.Resources.chatgpt;
			this.adxRibbonButton_excel_OpenSide.Id = "adxRibbonButton_excel_OpenSide";
			this.adxRibbonButton_excel_OpenSide.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonButton_excel_OpenSide.Ribbons = AddinExpress.MSO.ADXRibbons.ADXRibbon_Excel;
			this.adxRibbonButton_excel_OpenSide.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
			// 
			// AddinModule
			// 
			this.AddinName = "SybeNix.Addin";
			this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint | AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
		}
	}
}
