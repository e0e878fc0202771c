/*
 * Sets the Excel ribbon menus and buttons, then attaches the Office event handlers and task panes.
 */
using AddinExpress.MSO;

namespace SybeNix.Addin
{
    public partial class AddinModule : ADXAddinModule
    {
        #region InitializeComponents

        private void InitializeComponentPart4()
        {
            this.adxRBtn_Repeat_NoRepeat.Caption = "取100W级重复和不重复的值";
            this.adxRBtn_Repeat_NoRepeat.Id = "adxRBtn_Repeat_NoRepeat";
            this.adxRBtn_Repeat_NoRepeat.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Repeat_NoRepeat.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Repeat_NoRepeat.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonSplitButton2
            // 
            this.adxRibbonSplitButton2.Caption = "图片工具箱";
            this.adxRibbonSplitButton2.Controls.Add(this.adxRibbonMenu1);
            this.adxRibbonSplitButton2.Glyph = global::SybeNix.Addin.Properties.Resources.pic_tool;
            this.adxRibbonSplitButton2.Id = "adxRibbonSplitButton_7931bbbc430d4dbf967a2853df30fd93";
            this.adxRibbonSplitButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton2.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton2.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu1
            // 
            this.adxRibbonMenu1.Caption = "adxRibbonMenu1";
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_Conv_Img_format);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_Standar_PicSize);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_ScaleImg);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_Img_AddWatering);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_ImgTogether);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_bacth_DownFile);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonBtn_Batch_Import_Pic);
            this.adxRibbonMenu1.Id = "adxRibbonMenu_4815a25f149f432cb32ab2069fed8cb2";
            this.adxRibbonMenu1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu1.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonButton_Conv_Img_format
            // 
            this.adxRibbonButton_Conv_Img_format.Caption = "批量转换图片格式";
            this.adxRibbonButton_Conv_Img_format.Id = "adxRibbonButton_Conv_Img_format";
            this.adxRibbonButton_Conv_Img_format.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_Conv_Img_format.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            // 
            // adxRibbonButton_Standar_PicSize
            // 
            this.adxRibbonButton_Standar_PicSize.Caption = "统一图片尺寸";
            this.adxRibbonButton_Standar_PicSize.Id = "adxRibbonButton_Standar_PicSize";
            this.adxRibbonButton_Standar_PicSize.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_Standar_PicSize.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonButton_Standar_PicSize.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonButton_ScaleImg
            // 
            this.adxRibbonButton_ScaleImg.Caption = "批量缩放图片";
            this.adxRibbonButton_ScaleImg.Id = "adxRibbonButton_ScaleImg";
            this.adxRibbonButton_ScaleImg.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_ScaleImg.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonButton_ScaleImg.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonButton_Img_AddWatering
            // 
            this.adxRibbonButton_Img_AddWatering.Caption = "批量对图片加水印";
            this.adxRibbonButton_Img_AddWatering.Id = "adxRibbonButton_Img_AddWatering";
            this.adxRibbonButton_Img_AddWatering.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_Img_AddWatering.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonButton_Img_AddWatering.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonButton_ImgTogether
            // 
            this.adxRibbonButton_ImgTogether.Caption = "拼合图片";
            this.adxRibbonButton_ImgTogether.Id = "adxRibbonButton_ImgTogether";
            this.adxRibbonButton_ImgTogether.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_ImgTogether.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonButton_ImgTogether.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonButton_bacth_DownFile
            // 
            this.adxRibbonButton_bacth_DownFile.Caption = "批量下载文件";
            this.adxRibbonButton_bacth_DownFile.Id = "adxRibbonButton_bacth_DownFile";
            this.adxRibbonButton_bacth_DownFile.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_bacth_DownFile.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonButton_bacth_DownFile.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonBtn_Batch_Import_Pic
            // 
            this.adxRibbonBtn_Batch_Import_Pic.Caption = "批量导入图片";
            this.adxRibbonBtn_Batch_Import_Pic.Id = "adxRibbonBtn_Batch_Import_Pic";
            this.adxRibbonBtn_Batch_Import_Pic.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonBtn_Batch_Import_Pic.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonBtn_Batch_Import_Pic.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonSplitButton3
            // 
            this.adxRibbonSplitButton3.Caption = "快捷取值";
            this.adxRibbonSplitButton3.Controls.Add(this.adxRibbonMenu5);
            this.adxRibbonSplitButton3.Glyph = global::SybeNix.Addin.Properties.Resources.QuickRetValue;
            this.adxRibbonSplitButton3.Id = "adxRibbonSplitButton_02196a4550134157bf3fa2e7a8c21435";
            this.adxRibbonSplitButton3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton3.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu5
            // 
            this.adxRibbonMenu5.Caption = "adxRibbonMenu5";
            this.adxRibbonMenu5.Controls.Add(this.rbtn_retTxt);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_retNumber);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_RetLetters);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_RetPointNumber);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_QuTxt);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_QuNumber);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_QuLetters);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_DelSpaces_Cell_Up);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_DelSpaces_Cell);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_Print_current_Page);
            this.adxRibbonMenu5.Controls.Add(this.rbtn_Conv_AcountSize);
            this.adxRibbonMenu5.Controls.Add(this.afxrBtn_BatchPrintFile);
            this.adxRibbonMenu5.Controls.Add(this.adxRibbonButton_En_De);
            this.adxRibbonMenu5.Controls.Add(this.adxRBtn_Random_Number_Gen);
            this.adxRibbonMenu5.Controls.Add(this.adxRBtn_SapceCell_Up);
            this.adxRibbonMenu5.Controls.Add(this.adxRBtn_SapceCell_Down);
            this.adxRibbonMenu5.Id = "adxRibbonMenu_663d855b81f24b6ba1c095329b70c85f";
            this.adxRibbonMenu5.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu5.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_retTxt
            // 
            this.rbtn_retTxt.Caption = "取文本";
            this.rbtn_retTxt.Id = "rbtn_retTxt";
            this.rbtn_retTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_retTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_retTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_retNumber
            // 
            this.rbtn_retNumber.Caption = "取数字";
            this.rbtn_retNumber.Id = "rbtn_retNumber";
            this.rbtn_retNumber.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_retNumber.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            // 
            // rbtn_RetLetters
            // 
            this.rbtn_RetLetters.Caption = "取字母";
            this.rbtn_RetLetters.Id = "rbtn_RetLetters";
            this.rbtn_RetLetters.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_RetLetters.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_RetLetters.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_RetPointNumber
            // 
            this.rbtn_RetPointNumber.Caption = "取带点数字";
            this.rbtn_RetPointNumber.Id = "rbtn_RetPointNumber";
            this.rbtn_RetPointNumber.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_RetPointNumber.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_RetPointNumber.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_QuTxt
            // 
            this.rbtn_QuTxt.Caption = "去文本";
            this.rbtn_QuTxt.Id = "rbtn_QuTxt";
            this.rbtn_QuTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_QuTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_QuTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_QuNumber
            // 
            this.rbtn_QuNumber.Caption = "去数字";
            this.rbtn_QuNumber.Id = "rbtn_QuNumber";
            this.rbtn_QuNumber.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_QuNumber.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_QuNumber.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_QuLetters
            // 
            this.rbtn_QuLetters.Caption = "去字母";
            this.rbtn_QuLetters.Id = "rbtn_QuLetters";
            this.rbtn_QuLetters.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_QuLetters.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_QuLetters.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_DelSpaces_Cell_Up
            // 
            this.rbtn_DelSpaces_Cell_Up.Caption = "删除空单元格上移";
            this.rbtn_DelSpaces_Cell_Up.Id = "rbtn_DelSpaces_Cell_Up";
            this.rbtn_DelSpaces_Cell_Up.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_DelSpaces_Cell_Up.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_DelSpaces_Cell_Up.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_DelSpaces_Cell
            // 
            this.rbtn_DelSpaces_Cell.Caption = "删除空单元格左移";
            this.rbtn_DelSpaces_Cell.Id = "rbtn_DelSpaces_Cell";
            this.rbtn_DelSpaces_Cell.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_DelSpaces_Cell.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_DelSpaces_Cell.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_Print_current_Page
            // 
            this.rbtn_Print_current_Page.Caption = "打印当前页";
            this.rbtn_Print_current_Page.Id = "rbtn_Print_current_Page";
            this.rbtn_Print_current_Page.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_Print_current_Page.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_Print_current_Page.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // rbtn_Conv_AcountSize
            // 
            this.rbtn_Conv_AcountSize.Caption = "金额大小写转换";
            this.rbtn_Conv_AcountSize.Id = "rbtn_Conv_AcountSize";
            this.rbtn_Conv_AcountSize.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbtn_Conv_AcountSize.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.rbtn_Conv_AcountSize.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // afxrBtn_BatchPrintFile
            // 
            this.afxrBtn_BatchPrintFile.Caption = "批量打印文件";
            this.afxrBtn_BatchPrintFile.Id = "afxrBtn_BatchPrintFile";
            this.afxrBtn_BatchPrintFile.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.afxrBtn_BatchPrintFile.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.afxrBtn_BatchPrintFile.Visible = false;
            // 
            // adxRibbonButton_En_De
            // 
            this.adxRibbonButton_En_De.Caption = "加密解密";
            this.adxRibbonButton_En_De.Id = "adxRibbonButton_En_De";
            this.adxRibbonButton_En_De.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_En_De.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonButton_En_De.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Random_Number_Gen
            // 
            this.adxRBtn_Random_Number_Gen.Caption = "随机数生成器";
            this.adxRBtn_Random_Number_Gen.Id = "adxRBtn_Random_Number_Gen";
            this.adxRBtn_Random_Number_Gen.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Random_Number_Gen.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Random_Number_Gen.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_SapceCell_Up
            // 
            this.adxRBtn_SapceCell_Up.Caption = "按空单元格批量向上求和";
            this.adxRBtn_SapceCell_Up.Id = "adxRBtn_SapceCell_Up";
            this.adxRBtn_SapceCell_Up.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_SapceCell_Up.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_SapceCell_Up.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_SapceCell_Down
            // 
            this.adxRBtn_SapceCell_Down.Caption = "按空单元格批量向下求和";
            this.adxRBtn_SapceCell_Down.Id = "adxRBtn_SapceCell_Down";
            this.adxRBtn_SapceCell_Down.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_SapceCell_Down.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_SapceCell_Down.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonSplitButton4
            // 
            this.adxRibbonSplitButton4.Caption = "提取功能";
            this.adxRibbonSplitButton4.Controls.Add(this.adxRibbonMenu6);
            this.adxRibbonSplitButton4.Glyph = global::SybeNix.Addin.Properties.Resources.excel_extract;
            this.adxRibbonSplitButton4.Id = "adxRibbonSplitButton_91371a560b69465bba5bfa02fedf97fc";
            this.adxRibbonSplitButton4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton4.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton4.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu6
            // 
            this.adxRibbonMenu6.Caption = "adxRibbonMenu6";
            this.adxRibbonMenu6.Controls.Add(this.adxRBtn_Extract_Phone);
            this.adxRibbonMenu6.Controls.Add(this.adxRBtn_Extract_EMail);
            this.adxRibbonMenu6.Controls.Add(this.adxRBtn_Extract_Url);
            this.adxRibbonMenu6.Controls.Add(this.adxRBtn_Extract_HyperLInk);
            this.adxRibbonMenu6.Controls.Add(this.adxRBtn_Extract_Date);
            this.adxRibbonMenu6.Controls.Add(this.adxRBtn_Extract_NumValue);
            this.adxRibbonMenu6.Controls.Add(this.adxRBtn_Extract_CardID);
            this.adxRibbonMenu6.Id = "adxRibbonMenu_d4a832a8bf0a43e685bd4b2fab52c5ac";
            this.adxRibbonMenu6.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu6.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu6.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Extract_Phone
            // 
            this.adxRBtn_Extract_Phone.Caption = "提取手机号";
            this.adxRBtn_Extract_Phone.Id = "adxRBtn_Extract_Phone";
            this.adxRBtn_Extract_Phone.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Extract_Phone.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Extract_Phone.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Extract_EMail
            // 
            this.adxRBtn_Extract_EMail.Caption = "提取邮箱";
            this.adxRBtn_Extract_EMail.Id = "adxRBtn_Extract_EMail";
            this.adxRBtn_Extract_EMail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Extract_EMail.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Extract_EMail.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Extract_Url
            // 
            this.adxRBtn_Extract_Url.Caption = "提取网址";
            this.adxRBtn_Extract_Url.Id = "adxRBtn_Extract_Url";
            this.adxRBtn_Extract_Url.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Extract_Url.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Extract_Url.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Extract_HyperLInk
            // 
            this.adxRBtn_Extract_HyperLInk.Caption = "提取超链接";
            this.adxRBtn_Extract_HyperLInk.Id = "adxRBtn_Extract_HyperLInk";
            this.adxRBtn_Extract_HyperLInk.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Extract_HyperLInk.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Extract_HyperLInk.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Extract_Date
            // 
            this.adxRBtn_Extract_Date.Caption = "提取日期";
            this.adxRBtn_Extract_Date.Id = "adxRBtn_Extract_Date";
            this.adxRBtn_Extract_Date.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Extract_Date.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Extract_Date.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Extract_NumValue
            // 
            this.adxRBtn_Extract_NumValue.Caption = "提取数值";
            this.adxRBtn_Extract_NumValue.Id = "adxRBtn_Extract_NumValue";
            this.adxRBtn_Extract_NumValue.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Extract_NumValue.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Extract_NumValue.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Extract_CardID
            // 
            this.adxRBtn_Extract_CardID.Caption = "提取身份证号";
            this.adxRBtn_Extract_CardID.Id = "adxRBtn_Extract_CardID";
            this.adxRBtn_Extract_CardID.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Extract_CardID.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Extract_CardID.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_FindPos
            // 
            this.adxRBtn_FindPos.Glyph = global::SybeNix.Addin.Properties.Resources.excel_Find_pos;
            this.adxRBtn_FindPos.Caption = "查找定位";
            this.adxRBtn_FindPos.Id = "adxRBtn_FindPos";
            this.adxRBtn_FindPos.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_FindPos.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_FindPos.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonBtn_Find_Indication
            // 
            this.adxRibbonBtn_Find_Indication.Caption = "查询并标示";
            this.adxRibbonBtn_Find_Indication.Glyph = global::SybeNix.Addin.Properties.Resources.queryandPos;
            this.adxRibbonBtn_Find_Indication.Id = "adxRibbonBtn_Find_Indication";
            this.adxRibbonBtn_Find_Indication.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonBtn_Find_Indication.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonBtn_Find_Indication.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonSplitButton_moreTool_Excel
            // 
            this.adxRibbonSplitButton_moreTool_Excel.Caption = "更多工具";
            this.adxRibbonSplitButton_moreTool_Excel.Controls.Add(this.adxRibbonMenu3);
            this.adxRibbonSplitButton_moreTool_Excel.Glyph = global::SybeNix.Addin.Properties.Resources.more_tools;
            this.adxRibbonSplitButton_moreTool_Excel.Id = "adxRibbonSplitButton_moreTool_Excel";
            this.adxRibbonSplitButton_moreTool_Excel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton_moreTool_Excel.Visible = false;
            this.adxRibbonSplitButton_moreTool_Excel.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton_moreTool_Excel.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu3
            // 
            this.adxRibbonMenu3.Caption = "adxRibbonMenu3";
            this.adxRibbonMenu3.Controls.Add(this.ribbonb_Excel_MoreTool1);
            this.adxRibbonMenu3.Controls.Add(this.ribbonb_Excel_MoreTool2);
            this.adxRibbonMenu3.Controls.Add(this.ribbonb_Excel_MoreTool3);
            this.adxRibbonMenu3.Controls.Add(this.ribbonb_Excel_MoreTool4);
            this.adxRibbonMenu3.Controls.Add(this.ribbonb_Excel_MoreTool5);
            this.adxRibbonMenu3.Controls.Add(this.ribbonb_Excel_MoreTool6);
            this.adxRibbonMenu3.Id = "adxRibbonMenu_5d86ca7cc9a14b4d995a24c1191841ad";
            this.adxRibbonMenu3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu3.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // ribbonb_Excel_MoreTool1
            // 
            this.ribbonb_Excel_MoreTool1.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.ribbonb_Excel_MoreTool1.Visible = false;
            this.ribbonb_Excel_MoreTool1.Id = "ribbonb_Excel_MoreTool1";
            this.ribbonb_Excel_MoreTool1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonb_Excel_MoreTool1.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.ribbonb_Excel_MoreTool1.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // ribbonb_Excel_MoreTool2
            // 
            this.ribbonb_Excel_MoreTool2.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.ribbonb_Excel_MoreTool2.Visible = false;
            this.ribbonb_Excel_MoreTool2.Id = "ribbonb_Excel_MoreTool2";
            this.ribbonb_Excel_MoreTool2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonb_Excel_MoreTool2.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.ribbonb_Excel_MoreTool2.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // ribbonb_Excel_MoreTool3
            // 
            this.ribbonb_Excel_MoreTool3.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.ribbonb_Excel_MoreTool3.Visible = false;
            this.ribbonb_Excel_MoreTool3.Id = "ribbonb_Excel_MoreTool3";
            this.ribbonb_Excel_MoreTool3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonb_Excel_MoreTool3.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.ribbonb_Excel_MoreTool3.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // ribbonb_Excel_MoreTool4
            // 
            this.ribbonb_Excel_MoreTool4.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.ribbonb_Excel_MoreTool4.Visible = false;
            this.ribbonb_Excel_MoreTool4.Id = "ribbonb_Excel_MoreTool4";
            this.ribbonb_Excel_MoreTool4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonb_Excel_MoreTool4.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.ribbonb_Excel_MoreTool4.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // ribbonb_Excel_MoreTool5
            // 
            this.ribbonb_Excel_MoreTool5.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.ribbonb_Excel_MoreTool5.Visible = false;
            this.ribbonb_Excel_MoreTool5.Id = "ribbonb_Excel_MoreTool5";
            this.ribbonb_Excel_MoreTool5.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonb_Excel_MoreTool5.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.ribbonb_Excel_MoreTool5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // ribbonb_Excel_MoreTool6
            // 
            this.ribbonb_Excel_MoreTool6.Glyph = global::SybeNix.Addin.Properties.Resources.Ribbon_More;
            this.ribbonb_Excel_MoreTool6.Visible = false;
            this.ribbonb_Excel_MoreTool6.Id = "ribbonb_Excel_MoreTool6";
            this.ribbonb_Excel_MoreTool6.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonb_Excel_MoreTool6.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            // 
            // adxRibbonSplitButton9
            // 
            this.adxRibbonSplitButton9.Caption = "更多功能";
            this.adxRibbonSplitButton9.Controls.Add(this.adxRibbonMenu11);
            this.adxRibbonSplitButton9.Glyph = global::SybeNix.Addin.Properties.Resources.pic_tools;
            this.adxRibbonSplitButton9.Id = "adxRibbonSplitButton_252d4a5527f2468597c0df30579ad71b";
            this.adxRibbonSplitButton9.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton9.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton9.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu11
            // 
            this.adxRibbonMenu11.Caption = "adxRibbonMenu11";
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_Gregorian_Conv_LunarCalendar);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_UnifiedDateConv);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_GetStdTime);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_DelHiddenRowCol);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_DisHiddenRowCol);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_Batch_Build_PayCheck);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_Sep_InsertRow);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_SepRow_Indecation);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_BatchChageRH);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_ClearInterferenceSymbol);
            this.adxRibbonMenu11.Controls.Add(this.adxRCheckBox_IndicationEqualCell);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_ReverseSelection);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_SelCont2dCode);
            this.adxRibbonMenu11.Controls.Add(this.afxRBtn_BatchBuild2dCode);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_MergeCellAndTotal);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_TxtSplitCol);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_CellCumtonFormat);
            this.adxRibbonMenu11.Controls.Add(this.afxRBtn_CondiValue);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_HorConvVor);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_SinglePagePrintOpti);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_FormatedCpy);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_CpyFormula);
            this.adxRibbonMenu11.Controls.Add(this.adxRBtn_DelCellKeepFormula);
            this.adxRibbonMenu11.Controls.Add(this.adxRbtn_SplitWorksSheetHori);
            this.adxRibbonMenu11.Id = "adxRibbonMenu_97a6e39c1b984597b5d9756949bd41f0";
            this.adxRibbonMenu11.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu11.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu11.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Gregorian_Conv_LunarCalendar
            // 
            this.adxRBtn_Gregorian_Conv_LunarCalendar.Caption = "公历转换农历";
            this.adxRBtn_Gregorian_Conv_LunarCalendar.Id = "adxRBtn_Gregorian_Conv_LunarCalendar";
            this.adxRBtn_Gregorian_Conv_LunarCalendar.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Gregorian_Conv_LunarCalendar.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Gregorian_Conv_LunarCalendar.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_UnifiedDateConv
            // 
            this.adxRBtn_UnifiedDateConv.Caption = "统一日期";
            this.adxRBtn_UnifiedDateConv.Id = "adxRBtn_UnifiedDateConv";
            this.adxRBtn_UnifiedDateConv.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_UnifiedDateConv.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_UnifiedDateConv.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_GetStdTime
            // 
            this.adxRBtn_GetStdTime.Caption = "获取北京时间";
            this.adxRBtn_GetStdTime.Id = "adxRBtn_GetStdTime";
            this.adxRBtn_GetStdTime.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_GetStdTime.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_GetStdTime.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelHiddenRowCol
            // 
            this.adxRBtn_DelHiddenRowCol.Caption = "删除隐藏行/列";
            this.adxRBtn_DelHiddenRowCol.Id = "adxRBtn_DelHiddenRowCol";
            this.adxRBtn_DelHiddenRowCol.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelHiddenRowCol.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelHiddenRowCol.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DisHiddenRowCol
            // 
            this.adxRBtn_DisHiddenRowCol.Caption = "显示隐藏行/列";
            this.adxRBtn_DisHiddenRowCol.Id = "adxRBtn_DisHiddenRowCol";
            this.adxRBtn_DisHiddenRowCol.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DisHiddenRowCol.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DisHiddenRowCol.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Batch_Build_PayCheck
            // 
            this.adxRBtn_Batch_Build_PayCheck.Caption = "批量生成工资条";
            this.adxRBtn_Batch_Build_PayCheck.Id = "adxRBtn_Batch_Build_PayCheck";
            this.adxRBtn_Batch_Build_PayCheck.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Batch_Build_PayCheck.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Batch_Build_PayCheck.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Sep_InsertRow
            // 
            this.adxRBtn_Sep_InsertRow.Caption = "隔行插入行";
            this.adxRBtn_Sep_InsertRow.Id = "adxRBtn_Sep_InsertRow";
            this.adxRBtn_Sep_InsertRow.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Sep_InsertRow.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Sep_InsertRow.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_SepRow_Indecation
            // 
            this.adxRBtn_SepRow_Indecation.Caption = "隔行标示";
            this.adxRBtn_SepRow_Indecation.Id = "adxRBtn_SepRow_Indecation";
            this.adxRBtn_SepRow_Indecation.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_SepRow_Indecation.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_SepRow_Indecation.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_BatchChageRH
            // 
            this.adxRBtn_BatchChageRH.Caption = "批量改变行高/列宽";
            this.adxRBtn_BatchChageRH.Id = "adxRBtn_BatchChageRH";
            this.adxRBtn_BatchChageRH.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_BatchChageRH.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_BatchChageRH.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_ClearInterferenceSymbol
            // 
            this.adxRBtn_ClearInterferenceSymbol.Caption = "清除干扰符";
            this.adxRBtn_ClearInterferenceSymbol.Id = "adxRBtn_ClearInterferenceSymbol";
            this.adxRBtn_ClearInterferenceSymbol.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_ClearInterferenceSymbol.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_ClearInterferenceSymbol.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRCheckBox_IndicationEqualCell
            // 
            this.adxRCheckBox_IndicationEqualCell.Caption = "标示相同单元格";
            this.adxRCheckBox_IndicationEqualCell.Id = "adxRCheckBox_IndicationEqualCell";
            this.adxRCheckBox_IndicationEqualCell.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRCheckBox_IndicationEqualCell.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRCheckBox_IndicationEqualCell_OnClick);
            // 
            // adxRBtn_ReverseSelection
            // 
            this.adxRBtn_ReverseSelection.Caption = "反向选择";
            this.adxRBtn_ReverseSelection.Id = "adxRBtn_ReverseSelection";
            this.adxRBtn_ReverseSelection.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_ReverseSelection.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_ReverseSelection.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_SelCont2dCode
            // 
            this.adxRBtn_SelCont2dCode.Caption = "选区转二微码";
            this.adxRBtn_SelCont2dCode.Id = "adxRBtn_SelCont2dCode";
            this.adxRBtn_SelCont2dCode.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_SelCont2dCode.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_SelCont2dCode.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // afxRBtn_BatchBuild2dCode
            // 
            this.afxRBtn_BatchBuild2dCode.Caption = "批量生成二微码";
            this.afxRBtn_BatchBuild2dCode.Id = "afxRBtn_BatchBuild2dCode";
            this.afxRBtn_BatchBuild2dCode.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.afxRBtn_BatchBuild2dCode.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.afxRBtn_BatchBuild2dCode.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_MergeCellAndTotal
            // 
            this.adxRBtn_MergeCellAndTotal.Caption = "合并与合计";
            this.adxRBtn_MergeCellAndTotal.Id = "adxRBtn_MergeCellAndTotal";
            this.adxRBtn_MergeCellAndTotal.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_MergeCellAndTotal.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_MergeCellAndTotal.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_TxtSplitCol
            // 
            this.adxRBtn_TxtSplitCol.Caption = "文本分列";
            this.adxRBtn_TxtSplitCol.Id = "adxRBtn_TxtSplitCol";
            this.adxRBtn_TxtSplitCol.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_TxtSplitCol.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_TxtSplitCol.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_CellCumtonFormat
            // 
            this.adxRBtn_CellCumtonFormat.Caption = "单元格自定义格式";
            this.adxRBtn_CellCumtonFormat.Id = "adxRBtn_CellCumtonFormat";
            this.adxRBtn_CellCumtonFormat.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_CellCumtonFormat.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_CellCumtonFormat.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // afxRBtn_CondiValue
            // 
            this.afxRBtn_CondiValue.Caption = "按条件取值";
            this.afxRBtn_CondiValue.Id = "afxRBtn_CondiValue";
            this.afxRBtn_CondiValue.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.afxRBtn_CondiValue.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.afxRBtn_CondiValue.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_HorConvVor
            // 
            this.adxRBtn_HorConvVor.Caption = "横向数据转竖向";
            this.adxRBtn_HorConvVor.Id = "adxRBtn_HorConvVor";
            this.adxRBtn_HorConvVor.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_HorConvVor.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_HorConvVor.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_SinglePagePrintOpti
            // 
            this.adxRBtn_SinglePagePrintOpti.Caption = "单页打印优化";
            this.adxRBtn_SinglePagePrintOpti.Id = "adxRBtn_SinglePagePrintOpti";
            this.adxRBtn_SinglePagePrintOpti.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_SinglePagePrintOpti.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_SinglePagePrintOpti.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_FormatedCpy
            // 
            this.adxRBtn_FormatedCpy.Caption = "带格式复制";
            this.adxRBtn_FormatedCpy.Id = "adxRBtn_FormatedCpy";
            this.adxRBtn_FormatedCpy.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_FormatedCpy.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_FormatedCpy.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_CpyFormula
            // 
            this.adxRBtn_CpyFormula.Caption = "公式复制";
            this.adxRBtn_CpyFormula.Id = "adxRBtn_CpyFormula";
            this.adxRBtn_CpyFormula.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_CpyFormula.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_CpyFormula.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelCellKeepFormula
            // 
            this.adxRBtn_DelCellKeepFormula.Caption = "删除单元格保留公式";
            this.adxRBtn_DelCellKeepFormula.Id = "adxRBtn_DelCellKeepFormula";
            this.adxRBtn_DelCellKeepFormula.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelCellKeepFormula.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelCellKeepFormula.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRbtn_SplitWorksSheetHori
            // 
            this.adxRbtn_SplitWorksSheetHori.Caption = "横向拆分工作表";
            this.adxRbtn_SplitWorksSheetHori.Id = "adxRbtn_SplitWorksSheetHori";
            this.adxRbtn_SplitWorksSheetHori.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRbtn_SplitWorksSheetHori.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRbtn_SplitWorksSheetHori.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonGroup5
            // 
            this.adxRibbonGroup5.Caption = "文本处理";
            this.adxRibbonGroup5.Controls.Add(this.adxRBtn_TxtProcess);
            this.adxRibbonGroup5.Id = "adxRibbonGroup_b107e4615cb04626981b9c17910433fe";
            this.adxRibbonGroup5.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup5.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            // 
            // adxRBtn_TxtProcess
            // 
            this.adxRBtn_TxtProcess.Caption = "文本处理";
            this.adxRBtn_TxtProcess.Glyph = global::SybeNix.Addin.Properties.Resources.excel_txt_precess;
            this.adxRBtn_TxtProcess.Id = "adxRBtn_TxtProcess";
            this.adxRBtn_TxtProcess.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_TxtProcess.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_TxtProcess.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonGroup4
            // 
            this.adxRibbonGroup4.Caption = "高级文本处理";
            this.adxRibbonGroup4.Controls.Add(this.adxRibbonSplitButton5);
            this.adxRibbonGroup4.Controls.Add(this.adxRibbonSplitButton6);
            this.adxRibbonGroup4.Controls.Add(this.adxRibbonSplitButton7);
            this.adxRibbonGroup4.Controls.Add(this.adxRibbonSplitButton8);
            this.adxRibbonGroup4.Id = "adxRibbonGroup_d5a88135a8984cf9ad085d447bfe3c79";
            this.adxRibbonGroup4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup4.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            // 
            // adxRibbonSplitButton5
            // 
            this.adxRibbonSplitButton5.Caption = "插入文本";
            this.adxRibbonSplitButton5.Controls.Add(this.adxRibbonMenu7);
            this.adxRibbonSplitButton5.Glyph = global::SybeNix.Addin.Properties.Resources.excel_InsertTxt;
            this.adxRibbonSplitButton5.Id = "adxRibbonSplitButton_6151819b9a9b4da6ab81ea902dd96720";
            this.adxRibbonSplitButton5.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton5.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton5.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu7
            // 
            this.adxRibbonMenu7.Caption = "adxRibbonMenu7";
            this.adxRibbonMenu7.Controls.Add(this.adxRBtn_InsertTxtToStart);
            this.adxRibbonMenu7.Controls.Add(this.adxRBtn_InsertTxtToMid);
            this.adxRibbonMenu7.Controls.Add(this.adxRBtn_InsertTxtToTail);
            this.adxRibbonMenu7.Id = "adxRibbonMenu_38ebbdfa8cd14779b9ce355c44d97678";
            this.adxRibbonMenu7.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu7.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu7.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_InsertTxtToStart
            // 
            this.adxRBtn_InsertTxtToStart.Caption = "插入文本到开头";
            this.adxRBtn_InsertTxtToStart.Id = "adxRBtn_InsertTxtToStart";
            this.adxRBtn_InsertTxtToStart.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_InsertTxtToStart.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_InsertTxtToStart.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_InsertTxtToMid
            // 
            this.adxRBtn_InsertTxtToMid.Caption = "插入文本到中间";
            this.adxRBtn_InsertTxtToMid.Visible = false;
            this.adxRBtn_InsertTxtToMid.Id = "adxRBtn_InsertTxtToMid";
            this.adxRBtn_InsertTxtToMid.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_InsertTxtToMid.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_InsertTxtToMid.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_InsertTxtToTail
            // 
            this.adxRBtn_InsertTxtToTail.Caption = "插入文本到末尾";
            this.adxRBtn_InsertTxtToTail.Id = "adxRBtn_InsertTxtToTail";
            this.adxRBtn_InsertTxtToTail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_InsertTxtToTail.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_InsertTxtToTail.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonSplitButton6
            // 
            this.adxRibbonSplitButton6.Caption = "删除文本";
            this.adxRibbonSplitButton6.Controls.Add(this.adxRibbonMenu8);
            this.adxRibbonSplitButton6.Glyph = global::SybeNix.Addin.Properties.Resources.excel_del_txt;
            this.adxRibbonSplitButton6.Id = "adxRibbonSplitButton_96195a6bf1e941cc907491d569a6cb84";
            this.adxRibbonSplitButton6.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton6.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton6.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu8
            // 
            this.adxRibbonMenu8.Caption = "adxRibbonMenu8";
            this.adxRibbonMenu8.Controls.Add(this.adxRBtn_DelStartTxt);
            this.adxRibbonMenu8.Controls.Add(this.adxRBtn_DelMidTxt);
            this.adxRibbonMenu8.Controls.Add(this.adxRBtn_DelTailTxt);
            this.adxRibbonMenu8.Id = "adxRibbonMenu_d9482d3951cd4c47b8b5641b6d1063be";
            this.adxRibbonMenu8.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu8.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu8.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelStartTxt
            // 
            this.adxRBtn_DelStartTxt.Caption = "删除开头文本";
            this.adxRBtn_DelStartTxt.Id = "adxRBtn_DelStartTxt";
            this.adxRBtn_DelStartTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelStartTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelStartTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelMidTxt
            // 
            this.adxRBtn_DelMidTxt.Caption = "删除中间文本";
            this.adxRBtn_DelMidTxt.Visible = false;
            this.adxRBtn_DelMidTxt.Id = "adxRBtn_DelMidTxt";
            this.adxRBtn_DelMidTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelMidTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelMidTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelTailTxt
            // 
            this.adxRBtn_DelTailTxt.Caption = "删除末尾文本";
            this.adxRBtn_DelTailTxt.Id = "adxRBtn_DelTailTxt";
            this.adxRBtn_DelTailTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelTailTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelTailTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonSplitButton7
            // 
            this.adxRibbonSplitButton7.Caption = "截取文本";
            this.adxRibbonSplitButton7.Controls.Add(this.adxRibbonMenu9);
            this.adxRibbonSplitButton7.Glyph = global::SybeNix.Addin.Properties.Resources.excel_sub_txt;
            this.adxRibbonSplitButton7.Id = "adxRibbonSplitButton_b9efe750141242a1ac89a925133f5f32";
            this.adxRibbonSplitButton7.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton7.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton7.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu9
            // 
            this.adxRibbonMenu9.Caption = "adxRibbonMenu9";
            this.adxRibbonMenu9.Controls.Add(this.adxRBtn_InterceptStartTxt);
            this.adxRibbonMenu9.Controls.Add(this.adxRBtn_InterceptMidTxt);
            this.adxRibbonMenu9.Controls.Add(this.adxRBtn_InterceptTailTxt);
            this.adxRibbonMenu9.Id = "adxRibbonMenu_16a3071c90a447f1975b7ce310b91db4";
            this.adxRibbonMenu9.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu9.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu9.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_InterceptStartTxt
            // 
            this.adxRBtn_InterceptStartTxt.Caption = "截取开头文本";
            this.adxRBtn_InterceptStartTxt.Id = "adxRBtn_InterceptStartTxt";
            this.adxRBtn_InterceptStartTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_InterceptStartTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_InterceptStartTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_InterceptMidTxt
            // 
            this.adxRBtn_InterceptMidTxt.Caption = "截取中间文本";
            this.adxRBtn_InterceptMidTxt.Visible = false;
            this.adxRBtn_InterceptMidTxt.Id = "adxRBtn_InterceptMidTxt";
            this.adxRBtn_InterceptMidTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_InterceptMidTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_InterceptMidTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_InterceptTailTxt
            // 
            this.adxRBtn_InterceptTailTxt.Caption = "截取末尾文本";
            this.adxRBtn_InterceptTailTxt.Id = "adxRBtn_InterceptTailTxt";
            this.adxRBtn_InterceptTailTxt.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_InterceptTailTxt.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_InterceptTailTxt.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonSplitButton8
            // 
            this.adxRibbonSplitButton8.Caption = "删除空格";
            this.adxRibbonSplitButton8.Controls.Add(this.adxRibbonMenu10);
            this.adxRibbonSplitButton8.Glyph = global::SybeNix.Addin.Properties.Resources.excel_del_space;
            this.adxRibbonSplitButton8.Id = "adxRibbonSplitButton_54580a939f1a4d15b0924536740f6d2b";
            this.adxRibbonSplitButton8.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonSplitButton8.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonSplitButton8.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRibbonMenu10
            // 
            this.adxRibbonMenu10.Caption = "adxRibbonMenu10";
            this.adxRibbonMenu10.Controls.Add(this.adxRBtn_DelStartSpace);
            this.adxRibbonMenu10.Controls.Add(this.adxRBtn_DelMidSpace);
            this.adxRibbonMenu10.Controls.Add(this.adxRBtn_DelTailSpace);
            this.adxRibbonMenu10.Controls.Add(this.adxRBtn_Del_InVisibleChar);
            this.adxRibbonMenu10.Id = "adxRibbonMenu_ee2c0e542e9a4111a8b6a7a60af105c7";
            this.adxRibbonMenu10.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu10.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRibbonMenu10.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelStartSpace
            // 
            this.adxRBtn_DelStartSpace.Caption = "删除开头空格";
            this.adxRBtn_DelStartSpace.Id = "adxRBtn_DelStartSpace";
            this.adxRBtn_DelStartSpace.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelStartSpace.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelStartSpace.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelMidSpace
            // 
            this.adxRBtn_DelMidSpace.Caption = "删除中间空格";
            this.adxRBtn_DelMidSpace.Id = "adxRBtn_DelMidSpace";
            this.adxRBtn_DelMidSpace.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelMidSpace.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelMidSpace.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_DelTailSpace
            // 
            this.adxRBtn_DelTailSpace.Caption = "删除末尾空格";
            this.adxRBtn_DelTailSpace.Id = "adxRBtn_DelTailSpace";
            this.adxRBtn_DelTailSpace.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_DelTailSpace.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_DelTailSpace.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            // 
            // adxRBtn_Del_InVisibleChar
            // 
            this.adxRBtn_Del_InVisibleChar.Caption = "删除不可见字符";
            this.adxRBtn_Del_InVisibleChar.Id = "adxRBtn_Del_InVisibleChar";
            this.adxRBtn_Del_InVisibleChar.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRBtn_Del_InVisibleChar.Ribbons = AddinExpress.MSO.ADXRibbons.msoRibbonExcel;
            this.adxRBtn_Del_InVisibleChar.Size = AddinExpress.MSO.ADXRibbonXControlSize.ADXRibbonXControlSizeLarge;
            //
            //PowerPointAppEvents,将服务器端事件与代码关联
            // 
            this.PowerPointAppEvents.WindowSelectionChange += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.PowerPointAppEvents_WindowSelectionChange);
            this.PowerPointAppEvents.WindowActivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.PowerPointAppEvents_WindowActivate);
            this.PowerPointAppEvents.AfterNewPresentation += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.PowerPointAppEvents_AfterNewPresentation);
            this.PowerPointAppEvents.AfterPresentationOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.PowerPointAppEvents_AfterPresentationOpen);
            this.PowerPointAppEvents.PresentationCloseFinal += new AddinExpress.MSO.ADXPowerPointPresentationCloseFinal_EventHandler(this.PowerPointAppEvents_PresentationCloseFinal);
            // 
            // PowerPointTaskPanesManager.Items《更多可停靠类窗体
            // 
            this.PowerPointTaskPanesManager.Items.Add(this.adxPowerPointTaskPanesCollectionItem1);
            this.PowerPointTaskPanesManager.SetOwner(this);
            // 
            // adxPowerPointTaskPanesCollectionItem1
            // 
            this.adxPowerPointTaskPanesCollectionItem1.Position = AddinExpress.PP.ADXPowerPointTaskPanePosition.ADXTaskPanePositionRight;
            this.adxPowerPointTaskPanesCollectionItem1.TaskPaneClassName = "SybeNix.Addin.PPTFile.FrmPPTResourceTaskPane";
            //
            //WordTaskPanesManager.Items，更多可停靠窗体添加
            //
            this.WordTaskPanesManager.Items.Add(this.WordResourceTaskPanes);
            this.WordTaskPanesManager.SetOwner(this); 
            // 
            // WordResourceTaskPanes
            // 
            this.WordResourceTaskPanes.IsHiddenStateAllowed = false;
            this.WordResourceTaskPanes.IsMinimizedStateAllowed = false;
            this.WordResourceTaskPanes.Position = AddinExpress.WD.ADXWordTaskPanePosition.ADXTaskPanePositionRight;
            this.WordResourceTaskPanes.RegionBorder = AddinExpress.WD.ADXRegionBorderStyle.ADXRegionBorderStyleNone;
            this.WordResourceTaskPanes.Splitter = AddinExpress.WD.ADXWordSplitter.ADXWordSplitterNone;
            this.WordResourceTaskPanes.TaskPaneClassName = "SybeNix.Addin.WordFile.FrmWordResourceTaskPane";
            this.WordResourceTaskPanes.UseOfficeThemeForBackground = false;
            // 
            // WordAppEvents,Word中的几个事件
            // 
            this.WordAppEvents.DocumentOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.WordAppEvents_DocumentOpen);
            this.WordAppEvents.NewDocument += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.WordAppEvents_NewDocument);
            this.WordAppEvents.WindowActivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.WordAppEvents_WindowActivate);
            this.WordAppEvents.WindowSelectionChange += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.WordAppEvents_WindowSelectionChange);
            // 
            // ExcelAppEvents,Excel中几个事件关联
            // 
            this.ExcelAppEvents.NewWorkbook += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.ExcelAppEvents_NewWorkbook);
            this.ExcelAppEvents.SheetSelectionChange += new AddinExpress.MSO.ADXExcelSheet_EventHandler(this.ExcelAppEvents_SheetSelectionChange);
            this.ExcelAppEvents.WorkbookOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.ExcelAppEvents_WorkbookOpen);
            this.ExcelAppEvents.WindowActivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.ExcelAppEvents_WindowActivate);
            // 
            // AddinModule,插件启动完成
            // 
            this.AddinStartupComplete += new System.EventHandler(this.AddinModule_AddinStartupComplete);
            // 
            // ExcelTaskPanesManager，更多可停靠窗体
            // 
            this.ExcelTaskPanesManager.Items.Add(this.FrmExcelResourceTaskPanes);

            this.ExcelTaskPanesManager.Items.Add(this.adxExcelTaskPanesCollectionItem1);

            this.ExcelTaskPanesManager.SetOwner(this);
            // 
            // FrmExcelResourceTaskPanes
            // 
            this.FrmExcelResourceTaskPanes.IsHiddenStateAllowed = false;
            this.FrmExcelResourceTaskPanes.IsMinimizedStateAllowed = false;
            this.FrmExcelResourceTaskPanes.Position = AddinExpress.XL.ADXExcelTaskPanePosition.ADXTaskPanePositionRight;
            this.FrmExcelResourceTaskPanes.RegionBorder = AddinExpress.XL.ADXRegionBorderStyle.ADXRegionBorderStyleNone;
            this.FrmExcelResourceTaskPanes.Splitter = AddinExpress.XL.ADXExcelSplitter.ADXExcelSplitterNone;
            this.FrmExcelResourceTaskPanes.TaskPaneClassName = "SybeNix.Addin.ExcelFile.FrmExcelResourceTaskPane";
            this.FrmExcelResourceTaskPanes.UseOfficeThemeForBackground = false;
            // 
            // adxExcelTaskPanesCollectionItem1
            // 
            this.adxExcelTaskPanesCollectionItem1.IsHiddenStateAllowed = false;
            this.adxExcelTaskPanesCollectionItem1.IsMinimizedStateAllowed = false;
            this.adxExcelTaskPanesCollectionItem1.Position = AddinExpress.XL.ADXExcelTaskPanePosition.ADXTaskPanePositionBottom;
            this.adxExcelTaskPanesCollectionItem1.RegionBorder = AddinExpress.XL.ADXRegionBorderStyle.ADXRegionBorderStyleNone;
            this.adxExcelTaskPanesCollectionItem1.Splitter = AddinExpress.XL.ADXExcelSplitter.ADXExcelSplitterNone;
            this.adxExcelTaskPanesCollectionItem1.TaskPaneClassName = "SybeNix.Addin.ExcelFile.FrmExcelTaskPaneLeft";

            // 
            // adxRibbonDesignTab_Insert,插入Tab
            // 
            this.adxRibbonDesignTab_Insert.Caption = "adxRibbonTab1";
            this.adxRibbonDesignTab_Insert.Controls.Add(this.Ribbon2_Insert_Group1);
            this.adxRibbonDesignTab_Insert.Id = "adxRibbonTab_a7b843fb5926468ba48828c182049b21";
            this.adxRibbonDesignTab_Insert.IdMso = "TabInsert";
            this.adxRibbonDesignTab_Insert.Ribbons = ((AddinExpress.MSO.ADXRibbons)(((AddinExpress.MSO.ADXRibbons.msoRibbonExcel | AddinExpress.MSO.ADXRibbons.msoRibbonWord)
                        | AddinExpress.MSO.ADXRibbons.msoRibbonPowerPoint)));
            // 
            // Ribbon2_Insert_Group1
            // 
            this.Ribbon2_Insert_Group1.Caption = "在线设计";
            this.Ribbon2_Insert_Group1.Controls.Add(this.Ribbon2_Insert_More1);
            this.Ribbon2_Insert_Group1.Id = "Ribbon2_Insert_Group1";
        }
        #endregion

    }
}
