using System.Collections.Generic;
using System.Drawing;

namespace SybeNix.Addin.Properties
{
    /// <summary>
    /// The add-in's images. The art itself is missing, so each one is a blank transparent
    /// placeholder of ribbon size, made once and then shared.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Keyed by property name. Each name maps to one Bitmap for the life of the process, shared
        /// by every caller, so disposing one breaks the others.
        /// </summary>
        static readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();

        static Bitmap Image(string name)
        {
            // The lock makes lookup and insert one step, so two threads never create two bitmaps
            // for the same name.
            lock (images)
            {
                Bitmap bmp;
                if (!images.TryGetValue(name, out bmp))
                {
                    // Made only on the first request for this name; later requests return this
                    // instance.
                    bmp = new Bitmap(32, 32);
                    images[name] = bmp;
                }
                return bmp;
            }
        }

        /// <summary>
        /// nameof keeps the key equal to the property name, so renaming a property renames its key
        /// and no two properties share a bitmap.
        /// </summary>
        internal static Bitmap QuickRetValue => Image(nameof(QuickRetValue));
        internal static Bitmap RibbonGroup_More => Image(nameof(RibbonGroup_More));
        internal static Bitmap RibbonMenu_Aboutus => Image(nameof(RibbonMenu_Aboutus));
        internal static Bitmap RibbonMenu_BuyVip => Image(nameof(RibbonMenu_BuyVip));
        internal static Bitmap RibbonMenu_Logout => Image(nameof(RibbonMenu_Logout));
        internal static Bitmap RibbonMenu_UserCenter => Image(nameof(RibbonMenu_UserCenter));
        internal static Bitmap RibbonMenu_VersionInfo => Image(nameof(RibbonMenu_VersionInfo));
        internal static Bitmap Ribbon_Data_Graphic => Image(nameof(Ribbon_Data_Graphic));
        internal static Bitmap Ribbon_Icon => Image(nameof(Ribbon_Icon));
        internal static Bitmap Ribbon_Img => Image(nameof(Ribbon_Img));
        internal static Bitmap Ribbon_Logical_Graphic => Image(nameof(Ribbon_Logical_Graphic));
        internal static Bitmap Ribbon_More => Image(nameof(Ribbon_More));
        internal static Bitmap Ribbon_Mouble => Image(nameof(Ribbon_Mouble));
        internal static Bitmap Ribbon_Offline => Image(nameof(Ribbon_Offline));
        internal static Bitmap Ribbon_PDFConvert => Image(nameof(Ribbon_PDFConvert));
        internal static Bitmap Ribbon_PDFManage => Image(nameof(Ribbon_PDFManage));
        internal static Bitmap Ribbon_Search => Image(nameof(Ribbon_Search));
        internal static Bitmap Ribbon_SendToWechat => Image(nameof(Ribbon_SendToWechat));
        internal static Bitmap Ribbon_Setting => Image(nameof(Ribbon_Setting));
        internal static Bitmap Ribbon_User => Image(nameof(Ribbon_User));
        internal static Bitmap active_64 => Image(nameof(active_64));
        internal static Bitmap add_sub => Image(nameof(add_sub));
        internal static Bitmap ai_new => Image(nameof(ai_new));
        internal static Bitmap aippt_icon1 => Image(nameof(aippt_icon1));
        internal static Bitmap aippt_icon2 => Image(nameof(aippt_icon2));
        internal static Bitmap chatgpt => Image(nameof(chatgpt));
        internal static Bitmap excel_Find_pos => Image(nameof(excel_Find_pos));
        internal static Bitmap excel_InsertTxt => Image(nameof(excel_InsertTxt));
        internal static Bitmap excel_del_space => Image(nameof(excel_del_space));
        internal static Bitmap excel_del_txt => Image(nameof(excel_del_txt));
        internal static Bitmap excel_extract => Image(nameof(excel_extract));
        internal static Bitmap excel_sub_txt => Image(nameof(excel_sub_txt));
        internal static Bitmap excel_txt_precess => Image(nameof(excel_txt_precess));
        internal static Bitmap mobile => Image(nameof(mobile));
        internal static Bitmap more_tools => Image(nameof(more_tools));
        internal static Bitmap num_uniqueness => Image(nameof(num_uniqueness));
        internal static Bitmap open_file_pos1 => Image(nameof(open_file_pos1));
        internal static Bitmap p_Ribbon_Res_onePage => Image(nameof(p_Ribbon_Res_onePage));
        internal static Bitmap pdf_out_64 => Image(nameof(pdf_out_64));
        internal static Bitmap pic_tool => Image(nameof(pic_tool));
        internal static Bitmap pic_tools => Image(nameof(pic_tools));
        internal static Bitmap ppt_more_linggan => Image(nameof(ppt_more_linggan));
        internal static Bitmap queryandPos => Image(nameof(queryandPos));
        internal static Bitmap type_conv => Image(nameof(type_conv));
    }
}
