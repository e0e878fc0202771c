/*
 * Request-and-reply event that sends font choices and a slide range in Data and receives one
 * integer code in Response.
 */
namespace SybeNix.Event.Events
{
    public class EventUnifyFont : EventSyncTpl
    {
        public TagData Response = new TagData();
        public TagRecvData Data = new TagRecvData();
        public class TagData
        {
            public int code;
        };

        public class TagRecvData
        {
            /** 是否选择中文字体*/
            public int bSelCnFont;

            /** 是否选择英文字体*/
            public int bSelEnFont;

            /** 用户选择的中文字体*/
            public string strCnFontName;

            /** 用户选择的英文字体*/
            public string strEnFontName;

            /**
            * 0 选中的页 
            * 1 全演示文稿 
            * 2 演示文稿
            * 3 自定义范围
            */
             public int nSlideRange;

            /** 指定的范围*/
            public string strSlideNo;

            /**
              * @brief
              *   nSlideRange = 3; 指定的页面范围
              * @param
              *  bContain  true 只询问此页    false 剔除此页
              */
            public bool bContain;

            /** 
             * @param 
             *   bTheme 0: 不是主题
             *   bTheme 1: 是主题字体
             */
            public int bTheme;

            /// <summary>
            /// Defaults set both bSel flags and bTheme to 1, leave both font names empty and use
            /// nSlideRange 1, which the legend above gives as the whole presentation. strSlideNo
            /// starts empty. These flags are ints, not bools, so assign 0 or 1 rather than true or
            /// false.
            /// </summary>
            public TagRecvData()
            {
                bSelCnFont = 1;
                bSelEnFont = 1;
                 strCnFontName = "";
                 strEnFontName = "";
                 nSlideRange = 1;
                 strSlideNo = "";
                 bContain = false;
                 bTheme = 1;
            }
        }

        public EventUnifyFont() : base((uint)EventIds.EEventUnifyFont) { }
    };
}
