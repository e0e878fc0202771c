using System;
using System.Collections.Generic;
using System.Reflection;
namespace SybeNix.Addin.Ribbon
{
    /// <summary>
    /// The number of each ribbon command that is sent to the companion. A constant is named after the
    /// control Id it stands for. Slot ranges are numbered consecutively because AppController takes
    /// the slot index as nId minus the first constant: hot words 01-03 then 1-4, design slots 1-6
    /// then 11-18 (Word 1-6 then 10-17), More 1-7, tools 1-6 and links 1-5. 0 means "no command".
    /// </summary>
    internal static class RibbonIds
    {
        // PowerPoint tab, and the tabs and groups all three hosts share
        public const uint Ribbon_Login = 100;
        public const uint Ribbon_Offline = 101;
        public const uint RibbonMenu_BuyVip = 102;
        public const uint RibbonMenu_UserCenter = 103;
        public const uint RibbonMenu_Aboutus = 104;
        public const uint RibbonMenu_VersionInfo = 105;
        public const uint RibbonMenu_Logout = 106;
        public const uint Ribbon_PPT_EditSearch = 107;
        public const uint Ribbon_PPT_BtnSearch = 108;
        public const uint Ribbon_PPT_HotWord01 = 109;
        public const uint Ribbon_PPT_HotWord02 = 110;
        public const uint Ribbon_PPT_HotWord03 = 111;
        public const uint Ribbon_PPT_HotWord1 = 112;
        public const uint Ribbon_PPT_HotWord2 = 113;
        public const uint Ribbon_PPT_HotWord3 = 114;
        public const uint Ribbon_PPT_HotWord4 = 115;
        public const uint Ribbon_PPT_Logical_Graphic = 116;
        public const uint Ribbon_PPT_Data_Graphic = 117;
        public const uint Ribbon_PPT_Img = 118;
        public const uint Ribbon_PPT_Icon = 119;
        public const uint Ribbon_PPT_OnePage = 120;
        public const uint Ribbon_Design_More1 = 121;
        public const uint Ribbon_Design_More2 = 122;
        public const uint Ribbon_Design_More3 = 123;
        public const uint Ribbon_Design_More4 = 124;
        public const uint Ribbon_Design_More5 = 125;
        public const uint Ribbon_Design_More6 = 126;
        public const uint Ribbon_Design_More11 = 127;
        public const uint Ribbon_Design_More12 = 128;
        public const uint Ribbon_Design_More13 = 129;
        public const uint Ribbon_Design_More14 = 130;
        public const uint Ribbon_Design_More15 = 131;
        public const uint Ribbon_Design_More16 = 132;
        public const uint Ribbon_Design_More17 = 133;
        public const uint Ribbon_Design_More18 = 134;
        public const uint Ribbon_More1 = 135;
        public const uint Ribbon_More2 = 136;
        public const uint Ribbon_More3 = 137;
        public const uint Ribbon_More4 = 138;
        public const uint Ribbon_More5 = 139;
        public const uint Ribbon_More6 = 140;
        public const uint Ribbon_More7 = 141;
        public const uint RibbonButton_PPT_PDF = 142;
        public const uint Ribbon_PPT_InsertMobileImage = 143;
        public const uint Ribbon_Setting = 144;
        public const uint Ribbon_OfficeActive = 145;
        public const uint Ribbon_PPT_OpenSide = 146;
        public const uint Ribbon_EditChart = 147;
        public const uint RibbonMenu_PPT_PDFConvertToWord = 148;
        public const uint RibbonMenu_PPT_PDFConvertToExcel = 149;
        public const uint RibbonMenu_PPT_PDFConvertToPPT = 150;
        public const uint RibbonMenu_PPT_PDFConvertToImage = 151;
        public const uint RibbonMenu_PPT_PDFConvertToOther = 152;
        public const uint RibbonMenu_PPT_PDFManageSplit = 153;
        public const uint RibbonMenu_PPT_PDFManageMerge = 154;
        public const uint RibbonMenu_PPT_PDFManageEncryption = 155;
        public const uint RibbonMenu_PPT_PDFManageDecrypt = 156;
        public const uint RibbonMenu_PPT_PDFManageCompress = 157;
        public const uint Ribbon_PPT_MoreTools1 = 158;
        public const uint Ribbon_PPT_MoreTools2 = 159;
        public const uint Ribbon_PPT_MoreTools3 = 160;
        public const uint Ribbon_PPT_MoreTools4 = 161;
        public const uint Ribbon_PPT_MoreTools5 = 162;
        public const uint Ribbon_PPT_MoreTools6 = 163;
        public const uint Ribbon_PPT_MoreLink1 = 164;
        public const uint Ribbon_PPT_MoreLink2 = 165;
        public const uint Ribbon_PPT_MoreLink3 = 166;
        public const uint Ribbon_PPT_MoreLink4 = 167;
        public const uint Ribbon_PPT_MoreLink5 = 168;
        public const uint Ribbon_PPT_Start_MoreLink1 = 169;
        public const uint Ribbon_PPT_Start_MoreLink2 = 170;
        public const uint Ribbon_PPT_Start_MoreLink3 = 171;
        public const uint Ribbon_PPT_Start_MoreLink4 = 172;
        public const uint Ribbon_PPT_Start_MoreLink5 = 173;
        public const uint Ribbon_PPT_Cumtos_MoreLink1 = 174;
        public const uint Ribbon_PPT_Cumtos_MoreLink2 = 175;
        public const uint Ribbon_PPT_Cumtos_MoreLink3 = 176;
        public const uint Ribbon_PPT_Cumtos_MoreLink4 = 177;
        public const uint Ribbon_PPT_Cumtos_MoreLink5 = 178;
        public const uint Ribbon_Start_Mouble = 179;
        public const uint Ribbon_Insert_Logical_Graphic = 180;
        public const uint Ribbon_Insert_Data_Graphic = 181;
        public const uint Ribbon_Insert_Img = 182;
        public const uint Ribbon_Insert_Icon = 183;
        public const uint Ribbon_SendToWechat = 184;
        public const uint Ribbon_SendToWechat2 = 185;

        // Word tab
        public const uint Ribbon_Word_Login = 300;
        public const uint Ribbon_Word_Offline = 301;
        public const uint Ribbon_Word_BuyVip = 302;
        public const uint Ribbon_Word_UserCenter = 303;
        public const uint Ribbon_Word_Aboutus = 304;
        public const uint Ribbon_Word_VersionInfo = 305;
        public const uint Ribbon_Word_Logout = 306;
        public const uint Ribbon_Word_EditSearch = 307;
        public const uint Ribbon_Word_BtnSearch = 308;
        public const uint Ribbon_Word_HotWord01 = 309;
        public const uint Ribbon_Word_HotWord02 = 310;
        public const uint Ribbon_Word_HotWord03 = 311;
        public const uint Ribbon_Word_HotWord1 = 312;
        public const uint Ribbon_Word_HotWord2 = 313;
        public const uint Ribbon_Word_HotWord3 = 314;
        public const uint Ribbon_Word_HotWord4 = 315;
        public const uint Ribbon_Word_Logical_Graphic = 316;
        public const uint Ribbon_Word_Data_Graphic = 317;
        public const uint Ribbon_Word_Img = 318;
        public const uint Ribbon_Word_Icon = 319;
        public const uint Ribbon_Word_Design_More1 = 320;
        public const uint Ribbon_Word_Design_More2 = 321;
        public const uint Ribbon_Word_Design_More3 = 322;
        public const uint Ribbon_Word_Design_More4 = 323;
        public const uint Ribbon_Word_Design_More5 = 324;
        public const uint Ribbon_Word_Design_More6 = 325;
        public const uint Ribbon_Word_Design_More10 = 326;
        public const uint Ribbon_Word_Design_More11 = 327;
        public const uint Ribbon_Word_Design_More12 = 328;
        public const uint Ribbon_Word_Design_More13 = 329;
        public const uint Ribbon_Word_Design_More14 = 330;
        public const uint Ribbon_Word_Design_More15 = 331;
        public const uint Ribbon_Word_Design_More16 = 332;
        public const uint Ribbon_Word_Design_More17 = 333;
        public const uint Ribbon_Word_Design_More18 = 334;
        public const uint Ribbon_Word_More11 = 335;
        public const uint Ribbon_Word_More12 = 336;
        public const uint Ribbon_Word_More13 = 337;
        public const uint Ribbon_Word_More14 = 338;
        public const uint Ribbon_Word_More15 = 339;
        public const uint Ribbon_Word_More16 = 340;
        public const uint Ribbon_Word_More17 = 341;
        public const uint Ribbon_Word_InsertMobileImage = 342;
        public const uint RibbonGroup_Word_Set = 343;
        public const uint Ribbon_Word_OfficeActive = 344;
        public const uint RibbonMenu_AutoLayout = 345;
        public const uint RibbonMenu_Word_PDFConvertToWord = 346;
        public const uint RibbonMenu_Word_PDFConvertToExcel = 347;
        public const uint RibbonMenu_Word_PDFConvertToPPT = 348;
        public const uint RibbonMenu_Word_PDFConvertToImage = 349;
        public const uint RibbonMenu_Word_PDFConvertToOther = 350;
        public const uint RibbonMenu_Word_PDFManageSplit = 351;
        public const uint RibbonMenu_Word_PDFManageMerge = 352;
        public const uint RibbonMenu_Word_PDFManageEncryption = 353;
        public const uint RibbonMenu_Word_PDFManageDecrypt = 354;
        public const uint RibbonMenu_Word_PDFManageCompress = 355;
        public const uint Ribbon_Word_MoreTools1 = 356;
        public const uint Ribbon_Word_MoreTools2 = 357;
        public const uint Ribbon_Word_MoreTools3 = 358;
        public const uint Ribbon_Word_MoreTools4 = 359;
        public const uint Ribbon_Word_MoreTools5 = 360;
        public const uint Ribbon_Word_MoreTools6 = 361;
        public const uint Ribbon_Word_MoreLink1 = 362;
        public const uint Ribbon_Word_MoreLink2 = 363;
        public const uint Ribbon_Word_MoreLink3 = 364;
        public const uint Ribbon_Word_MoreLink4 = 365;
        public const uint Ribbon_Word_MoreLink5 = 366;

        // Excel tab
        public const uint Ribbon_Excel_Login = 500;
        public const uint Ribbon_Excel_Offline = 501;
        public const uint Ribbon_Excel_BuyVip = 502;
        public const uint Ribbon_Excel_UserCenter = 503;
        public const uint Ribbon_Excel_Aboutus = 504;
        public const uint Ribbon_Excel_VersionInfo = 505;
        public const uint Ribbon_Excel_Logout = 506;
        public const uint Ribbon_Excel_EditSearch = 507;
        public const uint Ribbon_Excel_BtnSearch = 508;
        public const uint Ribbon_Excel_HotWord01 = 509;
        public const uint Ribbon_Excel_HotWord02 = 510;
        public const uint Ribbon_Excel_HotWord03 = 511;
        public const uint Ribbon_Excel_HotWord1 = 512;
        public const uint Ribbon_Excel_HotWord2 = 513;
        public const uint Ribbon_Excel_HotWord3 = 514;
        public const uint Ribbon_Excel_HotWord4 = 515;
        public const uint Ribbon_Excel_Logical_Graphic = 516;
        public const uint Ribbon_Excel_Data_Graphic = 517;
        public const uint Ribbon_Excel_Img = 518;
        public const uint Ribbon_Excel_Icon = 519;
        public const uint Ribbon_Excel_Design_More1 = 520;
        public const uint Ribbon_Excel_Design_More2 = 521;
        public const uint Ribbon_Excel_Design_More3 = 522;
        public const uint Ribbon_Excel_Design_More4 = 523;
        public const uint Ribbon_Excel_Design_More5 = 524;
        public const uint Ribbon_Excel_Design_More6 = 525;
        public const uint Ribbon_Excel_Design_More11 = 526;
        public const uint Ribbon_Excel_Design_More12 = 527;
        public const uint Ribbon_Excel_Design_More13 = 528;
        public const uint Ribbon_Excel_Design_More14 = 529;
        public const uint Ribbon_Excel_Design_More15 = 530;
        public const uint Ribbon_Excel_Design_More16 = 531;
        public const uint Ribbon_Excel_Design_More17 = 532;
        public const uint Ribbon_Excel_Design_More18 = 533;
        public const uint Ribbon_Excel_More11 = 534;
        public const uint Ribbon_Excel_More12 = 535;
        public const uint Ribbon_Excel_More13 = 536;
        public const uint Ribbon_Excel_More14 = 537;
        public const uint Ribbon_Excel_More15 = 538;
        public const uint Ribbon_Excel_More16 = 539;
        public const uint Ribbon_Excel_More17 = 540;
        public const uint Ribbon_Excel_InsertMobileImage = 541;
        public const uint RibbonGroup_Excel_Set = 542;
        public const uint Ribbon_Excel_OfficeActive = 543;
        public const uint RibbonMenu_Excel_PDFConvertToWord = 544;
        public const uint RibbonMenu_Excel_PDFConvertToExcel = 545;
        public const uint RibbonMenu_Excel_PDFConvertToPPT = 546;
        public const uint RibbonMenu_Excel_PDFConvertToImage = 547;
        public const uint RibbonMenu_Excel_PDFConvertToOther = 548;
        public const uint RibbonMenu_Excel_PDFManageSplit = 549;
        public const uint RibbonMenu_Excel_PDFManageMerge = 550;
        public const uint RibbonMenu_Excel_PDFManageEncryption = 551;
        public const uint RibbonMenu_Excel_PDFManageDecrypt = 552;
        public const uint RibbonMenu_Excel_PDFManageCompress = 553;
        public const uint Ribbon_Excel_MoreTools1 = 554;
        public const uint Ribbon_Excel_MoreTools2 = 555;
        public const uint Ribbon_Excel_MoreTools3 = 556;
        public const uint Ribbon_Excel_MoreTools4 = 557;
        public const uint Ribbon_Excel_MoreTools5 = 558;
        public const uint Ribbon_Excel_MoreTools6 = 559;
        public const uint Ribbon_Excel_MoreLink1 = 560;
        public const uint Ribbon_Excel_MoreLink2 = 561;
        public const uint Ribbon_Excel_MoreLink3 = 562;
        public const uint Ribbon_Excel_MoreLink4 = 563;
        public const uint Ribbon_Excel_MoreLink5 = 564;

        // Excel tool buttons whose work the companion does (no code of theirs in the add-in)
        public const uint adxRBtn_Add_Sub = 600;
        public const uint adxRBtn_BatchChageRH = 601;
        public const uint adxRBtn_CellCumtonFormat = 602;
        public const uint adxRBtn_CpyFormula = 603;
        public const uint adxRBtn_DelMidTxt = 604;
        public const uint adxRBtn_DelStartTxt = 605;
        public const uint adxRBtn_DelTailTxt = 606;
        public const uint adxRBtn_Extract_CardID = 607;
        public const uint adxRBtn_Extract_Date = 608;
        public const uint adxRBtn_Extract_EMail = 609;
        public const uint adxRBtn_Extract_HyperLInk = 610;
        public const uint adxRBtn_Extract_NumValue = 611;
        public const uint adxRBtn_Extract_Phone = 612;
        public const uint adxRBtn_Extract_Url = 613;
        public const uint adxRBtn_FindPos = 614;
        public const uint adxRBtn_FormatedCpy = 615;
        public const uint adxRBtn_HorConvVor = 616;
        public const uint adxRBtn_InsertTxtToMid = 617;
        public const uint adxRBtn_InsertTxtToStart = 618;
        public const uint adxRBtn_InsertTxtToTail = 619;
        public const uint adxRBtn_InterceptMidTxt = 620;
        public const uint adxRBtn_InterceptStartTxt = 621;
        public const uint adxRBtn_InterceptTailTxt = 622;
        public const uint adxRBtn_MergeCellAndTotal = 623;
        public const uint adxRBtn_Repeat_NoRepeat = 624;
        public const uint adxRBtn_Sep_InsertRow = 625;
        public const uint adxRBtn_TxtProcess = 626;
        public const uint adxRibbonBtn_Batch_Import_Pic = 627;
        public const uint adxRibbonBtn_Find_Indication = 628;
        public const uint adxRibbonButton_Conv_Img_format = 629;
        public const uint adxRibbonButton_ImgTogether = 630;
        public const uint adxRibbonButton_Img_AddWatering = 631;
        public const uint adxRibbonButton_Standar_PicSize = 632;
        public const uint adxRibbonButton_bacth_DownFile = 633;
        public const uint afxRBtn_BatchBuild2dCode = 634;
        public const uint afxRBtn_CondiValue = 635;
        public const uint rbtn_Conv_AcountSize = 636;
        public const uint rbtn_RetLetters = 637;
        public const uint rbtn_RetPointNumber = 638;
        public const uint rbtn_retNumber = 639;
        public const uint rbtn_retTxt = 640;
        /// <summary>
        /// Control Ids that stand for the command of another constant: the Word and Excel PDF
        /// buttons share the PowerPoint one, the "Ribbon2" slots are the seventh "more" slot.
        /// </summary>
        static readonly Dictionary<string, uint> aliases = new Dictionary<string, uint>
        {
            { "RibbonButton_Word_PDF", RibbonButton_PPT_PDF },
            { "Ribbon_Excel_PDF", RibbonButton_PPT_PDF },
            { "Ribbon2_Word_AutoLayout", RibbonMenu_AutoLayout },
            { "ppt_Send_wx", Ribbon_SendToWechat2 },
            { "Ribbon2_More1", Ribbon_More7 },
            { "Ribbon2_Insert_More1", Ribbon_More7 },
            { "Ribbon2_Word_More11", Ribbon_Word_More17 },
            { "Ribbon2_Excel_More11", Ribbon_Excel_More17 },
        };

        /// <summary>
        /// The command of a control Id: the constant of that name, else its alias, else 0.
        /// </summary>
        internal static uint NameToId(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }
            FieldInfo field = typeof(RibbonIds).GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field != null && field.IsLiteral)
            {
                return (uint)field.GetRawConstantValue();
            }
            uint id;
            return aliases.TryGetValue(name, out id) ? id : 0;
        }
    }
}
