/*
 * An EventSyncTpl event whose Data describes one data point, with an ID, its value and foreground
 * and background colors, and whose Response returns a code and a usedColor array.
 */
using System;

namespace SybeNix.Event.Events
{
    //获取柱形图中单个点的信息，pt左边是从1开始的，所以内部处理头和尾巴的指针
    public class EventEditChartGroupData : EventSyncTpl
    {
        public class TagData
        {
            public Int32 code;
            /// <summary>
            /// Null until assigned; with EventFactory's settings a null array is omitted from the
            /// JSON.
            /// </summary>
            public Int32[] usedColor;

            internal TagData()
            {
                code = 0;
            }
        }

        /// <summary>
        /// Same members and -1 defaults as EventEditChart.ColorData but a separate type, so values
        /// must be copied member by member between the two.
        /// </summary>
        public class ColorData
        {
            public Int32 nColorID;
            public Int32 nColor;
            public Int32 nColorType;
            public Int32 nThemeIndex;
            public Int32 nBrightness;

            public ColorData()
            {
                nColor = -1;
                nColorType = -1;
            }
        }

        public class TagRecvData
        {
            public Int32 ID;
            public double CurValue;
            public EventEditChartGroupData.ColorData forceColor = new EventEditChartGroupData.ColorData();
            public EventEditChartGroupData.ColorData bgColor = new EventEditChartGroupData.ColorData();
        }

        public EventEditChartGroupData() : base(EventIds.EEventEditChartGroupData) { }
        public EventEditChartGroupData.TagData Response = new EventEditChartGroupData.TagData();
        public EventEditChartGroupData.TagRecvData Data = new EventEditChartGroupData.TagRecvData();
    }
}
