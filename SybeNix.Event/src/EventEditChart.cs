/*
 * Declares an EventSyncTpl event whose Response is a full chart description: value range, digits,
 * display flags, an array of per-item values with foreground and background colors, and theme and
 * used color lists. Its Data holds only a code.
 */
using System;

namespace SybeNix.Event.Events
{
    public class EventEditChart : EventSyncTpl
    {
        public class TagData
        {
            public double MinValue;
            public double MaxValue;
            public Int32 DigitValue;
            public bool ShowPrecent;
            public bool ShowValue;
            public Int32 IdCount;
            public EventEditChart.SendData[] sendDatas;
            public Int32[] themeColors;
            public Int32[] usedColors;

            /// <summary>
            /// Defaults are a range of 0 to 100, 0 digits and both display flags on; IdCount stays
            /// 0 and the three arrays stay null.
            /// </summary>
            internal TagData()
            {
                MinValue = 0;
                MaxValue = 100;
                DigitValue = 0;
                ShowPrecent = true;
                ShowValue = true;
            }
        }

        public class ColorData
        {
            public Int32 nColorID;
            public Int32 nColor;
            public Int32 nColorType;
            public Int32 nThemeIndex;
            public Int32 nBrightness;

            /// <summary>
            /// nColor and nColorType start at -1, while nColorID, nThemeIndex and nBrightness keep
            /// 0.
            /// </summary>
            public ColorData()
            {
                nColor = -1;
                nColorType = -1;
            }
        }

        public class SendData
        {
            public Int32 nID;
            public double nCurValue;
            /// <summary>
            /// Each SendData is built with its own two ColorData objects.
            /// </summary>
            public EventEditChart.ColorData forceColorData = new EventEditChart.ColorData();
            public EventEditChart.ColorData bgColorData = new EventEditChart.ColorData();

            internal SendData()
            {
                nID = 0;
                nCurValue = 0;
            }
        }

        public class TagRecvData
        {
            public Int32 code;
        }

        public EventEditChart() : base(EventIds.EEventEditChartInitData) { }
        public EventEditChart.TagData Response = new EventEditChart.TagData();
        public EventEditChart.TagRecvData Data = new EventEditChart.TagRecvData();
    }
}
