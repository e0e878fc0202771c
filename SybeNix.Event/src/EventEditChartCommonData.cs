/*
 * An EventSyncTpl event whose Data carries the chart's shared scalar settings, the same ones
 * EventEditChart.TagData holds but without its arrays. Its Response is a code.
 */
using System;

namespace SybeNix.Event.Events
{
    //获取数据类型 图表的公共数据初始化，COM函数内部做计算处理
    public class EventEditChartCommonData : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;

            /// <summary>
            /// A non-public parameterless constructor; it sets code to 0, the value an Int32 has
            /// anyway.
            /// </summary>
            internal TagData()
            {
                code = 0;
            }
        }

        public class TagRecvData
        {
            public double MinValue;
            public double MaxValue;
            public Int32 DigitValue;
            public bool ShowPrecent;
            public bool ShowValue;
            public Int32 IdCount;
        }

        public EventEditChartCommonData() : base(EventIds.EEventEditChartCommonData) { }
        public EventEditChartCommonData.TagData Response = new EventEditChartCommonData.TagData();
        public EventEditChartCommonData.TagRecvData Data = new EventEditChartCommonData.TagRecvData();
    }
}
