namespace SybeNix.Event.Events
{
    /// <summary>
    /// Resource type ids. The values 8 to 10 follow RES_Last.
    /// </summary>
    static class ResTypeEnum
    {
        /** PPT 案例 */
        internal const int RES_PPTCase = 0;

        /** PPT 模板 */
        internal const int RES_PPTTheme = 1;

        /** 元素配色 */
        internal const int RES_Color = 2;

        /** 图形 */
        internal const int RES_Graphical = 3;

        /** 图表 */
        internal const int RES_Graph = 4;

        /** 图标 */
        internal const int RES_Icon = 5;

        /** 图片 */
        internal const int RES_Image = 6;

        /** 结构图 */
        internal const int RES_Figures = 7;

        /** 结束符 */
        internal const int RES_Last = 8;
        /**
         * func: proc
         * dir: o --> c
         * des: 应用资源
         * res_type: 资源类型 资源定义见 官网
         * ppt_colorreplace {“color”:”123”}
         * ppt_graphreplace {“id”:”123”}
         * ppt_iconreplace {“path”:”e:\xx.png”}
         * ppt_picreplace {“path”:”e:\xx.png”}
         * ppt_figuresreplace {}
         * ppt_paragraph {“state”:true}
         * ppt_pptthemereplace {“path”:”e:\\02.pptx”}
         * ppt_replacetemplate {“path”:”e:\\02.pptx”}
         * ppt_useslideclass {“path”:”e:\\02.pptx”}
         * ppt_pptsplit {“path”:”e:\\02.pptx” , “page”:”1,2,4,7”}
         * ppt_fillgif {“path”:”e:\\02.gif”, “x”:”0”, “y”:”0”, “cx”:”100”, “xy”:”100”}
         * ppt_fillvideo {}
         * params:如果有参数修改为Json内部统一使用JsonObj.ToString()的格式如1图 数据交换1
         * rettype: 返回值类型
         * retparam: 返回值定义
         */
        /** WORD 模板 */
        internal const int RES_WordTheme = 8;

        /** EXCEL 模板 */
        internal const int RES_ExcelTheme = 9;

        /** 母版 */
        internal const int RES_ONEPAGEMOULD = 10;
    }
}
