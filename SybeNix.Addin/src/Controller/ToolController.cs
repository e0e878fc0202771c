/*
 * Checks the current PowerPoint selection for chart, text or picture editing, reports the result
 * as events carrying the target window handle, and answers IPC messages that load or apply chart
 * settings. BDisChartDlg and BDisTextDlg each put a new helper into the shared chartEditHelper
 * field, and the chart IPC handlers then read and update that helper. So a check must run before
 * those messages can be served. Event ids that are not chart messages go to OnPluginMessage, and
 * its result is returned.
 */
using AddinExpress.MSO;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Addin.Ribbon;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using SybeNix.Helper;
using SybeNix.Module.SmartArt;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Addin.Controller
{
    partial class ToolController
    {
        /// <summary>
        /// The host add-in module. Handlers read the PowerPoint or Word application and the host
        /// type through it.
        /// </summary>
        private AddinModule module = null;

        /// <summary>
        /// Selection monitor whose callbacks are assigned in BDisChartDlg. UnhookWindowsHook
        /// forwards to it.
        /// </summary>
        PptSelectionMonitor pptSelectionMonitor = new PptSelectionMonitor();

        /// <summary>
        /// Takes the module from AddinModule.CurrentInstance, so that instance must already be set
        /// when this constructor runs.
        /// </summary>
        internal ToolController()
        {
            module = AddinModule.CurrentInstance;
        }
        internal ToolController(AddinModule addinModule)
        {
            this.module = addinModule;
        }

        internal void UnhookWindowsHook()
        {
            pptSelectionMonitor.UnhookWindowsHook();
        }

        /// <summary>
        /// Creates the image helper on first use and reuses it on later calls. Returns the helper's
        /// answer on whether the active PowerPoint selection is a picture.
        /// </summary>
        internal bool IsSelectImage()
        {
            if (this.imageDeal == null)
            {
                this.imageDeal = new SybeNix.Helper.ImageDeal();
            }
            if (this.imageDeal != null)
            {
                Application app = this.module.PptApp;
                return this.imageDeal.BIsPic(app);
            }
            return false;
        }



        /// <summary>
        /// Sends a ribbon-action event named Ribbon_EditChart, with the Edit Chart ribbon id and no
        /// tag, to the handle of the active PowerPoint window. The receiver handles it as an Edit
        /// Chart ribbon action.
        /// </summary>
        private void ClickFrmNoifiy()
        {
            System.IntPtr hWnd = HwndCommon.GetHWnd(module.PptApp.ActiveWindow);

            EventOnRibbonActionCommon evt = new EventOnRibbonActionCommon();
            evt.Data.DirectHwnd = (uint)hWnd;
            evt.Data.RibbonName = "Ribbon_EditChart";
            evt.Data.RibbonId = RibbonIds.Ribbon_EditChart;
            evt.Data.Tag = null;

            evt.Send();
        }

        /// <summary>
        /// 检测文字弹框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hostObj"></param>
        internal bool BDisTextDlg(object sender, object hostObj)
        {
            // The PowerPoint path is checked first. Word is read only when no PowerPoint
            // application is present.
            if(module.PptApp != null)
            {
                Application app = module.PptApp;
                // When the selection is not text, it sends an EditOther event with code 0 and no
                // position, then returns false. This is the only path that returns false.
                if (app.ActiveWindow.Selection.Type != PpSelectionType.ppSelectionText)
                {
                    Microsoft.Office.Interop.PowerPoint.Application pptApp = module.PptApp;
                    System.IntPtr hWnd = HwndCommon.GetHWnd(app.ActiveWindow);

                    new EventEditOtherData()
                    {
                        Data = { code = 0, DirectHwnd = (uint)hWnd }
                    }.Send();

                    return false;
                }
                // A new helper replaces the shared field, so later chart IPC messages act on the
                // selection checked here.
                chartEditHelper = new SybeNix.Helper.ChartEditHelper();
                int nX = 0;
                int nY = 0;
                try
                {
                    // On success, nX and nY hold the position the helper reports, and they go out
                    // with code 1. When the check fails, this path sends nothing.
                    if (chartEditHelper.BDisChartDlg(app, ref nX, ref nY))
                    {
                        Microsoft.Office.Interop.PowerPoint.Application pptApp = module.PptApp;
                        System.IntPtr hWnd = HwndCommon.GetHWnd(app.ActiveWindow);

                        new EventEditOtherData()
                        {
                            Data = { code = 1, nx = nX, ny = nY, DirectHwnd = (uint)hWnd }
                        }.Send();
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors are logged, and the method still returns true.
                    LoggerCommon.Instance.Error(ex, "BDisTextDlg");
                }
            }
            else if (module.WordApp != null)
            {
                Microsoft.Office.Interop.Word.Document doc = module.WordApp.ActiveDocument;
                Microsoft.Office.Interop.Word.Selection selection = module.WordApp.Selection;
                Microsoft.Office.Interop.Word.Range range = doc.Application.Selection.Range;
                if (selection.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionNormal)
                {
                    Microsoft.Office.Interop.Word.ShapeRange shape = selection.ShapeRange;
                }
            }
            // Returns true on every path except a non-text PowerPoint selection. This includes the
            // Word path, a missing application and a chart check that threw.
            return true;
        }

        #region 图表

        /// <summary>
        /// 检测图表窗口可用性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hostObj"></param>

        internal bool BDisChartDlg(object sender, object hostObj)
        {
            Application pptApp = module.PptApp;
            try
            {
                // The monitor callbacks are reassigned on each call. Selected text is sent as a
                // selection-comment event, and an empty comment is sent when nothing is selected.
                // Exceptions in this block are dropped so the chart check below still runs.
                pptSelectionMonitor.SelectionEndEvent = (selTxt) =>
                {
                    new EventSelCommentSend() { Data = { selComm = selTxt } }.Send();
                };
                pptSelectionMonitor.noSelEvent = () =>
                {
                    new EventNoSelCommentSend() { Data = { selComm = "" } }.Send();
                };

                // Called only after both callbacks are assigned, so anything the monitor raises
                // uses the handlers set just above.
                pptSelectionMonitor.OnSelectionChange(pptApp);
            }
            catch (System.Exception ex)
            {
            }

            // Replaces the shared helper the same way BDisTextDlg does. The IPC handlers in
            // OnServerMessage read this instance.
            chartEditHelper = new SybeNix.Helper.ChartEditHelper();
            int nX = 0;
            int nY = 0;
            try
            {
                // A passing check sends code 1 with the reported position. A failing check sends
                // code 0 with no position, so the receiver gets an answer either way unless an
                // exception occurs.
                if (chartEditHelper.BDisChartDlg(pptApp, ref nX, ref nY))
                {
                    Microsoft.Office.Interop.PowerPoint.Application pptApp2 = module.PptApp;
                    System.IntPtr hWnd = HwndCommon.GetHWnd(pptApp.ActiveWindow);

                    new EventEditOtherData()
                    {
                        Data = { code = 1, nx = nX, ny = nY, DirectHwnd = (uint)hWnd }
                    }.Send();
                }
                else
                {

                    Microsoft.Office.Interop.PowerPoint.Application pptApp2 = module.PptApp;
                    System.IntPtr hWnd = HwndCommon.GetHWnd(pptApp.ActiveWindow);

                    new EventEditOtherData()
                    {
                        Data = { code = 0, DirectHwnd = (uint)hWnd }
                    }.Send();
                }
            }
            catch (System.Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "BDisChartDlg");
            }
            // Always returns true. Errors from the chart check are only logged.
            return true;
        }

       
        internal delegate void OfficeActiveStatus(bool bDisWarm);
        #endregion

        #region IPC消息处理

        /// <summary>
        /// IPC消息处理
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        internal bool OnServerMessage(SybeNix.Event.EventData message)
        {
            // Returns true for the three chart data events, whether or not parsing succeeded. The
            // open-chart event leaves it false, and any other id takes the OnPluginMessage result.
            bool ret = false;
            if (this.module == null)
                return ret;

            ADXOfficeHostApp nHostType = this.module.HostType;

            if (message.EventId == SybeNix.Event.Events.EventIds.EEventEditChartInitData)
            {
                EventEditChart sendData = new EventEditChart();
                if (sendData.FromEventData(message))
                {
                    // With no helper from an earlier BDisChartDlg or BDisTextDlg call, no response
                    // is sent, but the message still counts as handled.
                    if (this.chartEditHelper == null)
                    {
                        ret = true;
                        return ret;
                    }

                    List<EventEditChart.SendData> datas = new List<EventEditChart.SendData>();
                    List<SmartArtGroup> gps = new List<SmartArtGroup>();
                    // Each SmartArt group becomes one SendData holding its id, its current value
                    // and two color records. If GetGroupsData fails, the list stays empty and the
                    // response still goes out with no groups.
                    if (this.chartEditHelper.GetGroupsData(ref gps))
                    {
                        for (int nIndex = 0; nIndex < gps.Count; ++nIndex)
                        {
                            EventEditChart.SendData data = new EventEditChart.SendData();
                            data.nID = gps[nIndex].Id;
                            data.nCurValue = gps[nIndex].Value;

                            SybeNix.Module.SmartArt.Bind.ColorBind color = gps[nIndex].GetColor(0);//字体
                            if (color != null)
                            {
                                // Starts at -1, so -1 is sent if GetRgbColor leaves it unchanged.
                                int nColor = -1;
                                color.GetRgbColor(ref nColor);
                                if (color.ColorType == Module.Enum.OfficeColorEnum.Rgb)
                                {
                                    // Rebuilding the color from R, G and B discards the alpha byte
                                    // and sets it to 255. For example, 0x00FF8000 becomes
                                    // 0xFFFF8000, which is -32768 as an int. Theme index and
                                    // brightness are filled only for the Rgb color type.
                                    System.Drawing.Color colFromArg = System.Drawing.Color.FromArgb(nColor);
                                    System.Drawing.Color colBgr = System.Drawing.Color.FromArgb(colFromArg.R, colFromArg.G, colFromArg.B);
                                    nColor = colBgr.ToArgb();
                                    data.forceColorData.nThemeIndex = (int)color.ThemeIndex;
                                    data.forceColorData.nBrightness = (int)color.BrightnessIndex;
                                }
                                data.forceColorData.nColor = nColor;
                                data.forceColorData.nColorType = (int)color.ColorType;
                                data.forceColorData.nColorID = color.Id;
                            }

                            // Handled the same way as the font color above, but written into
                            // bgColorData.
                            color = gps[nIndex].GetColor(1);//背景
                            if (color != null)
                            {
                                int nColor = -1;
                                color.GetRgbColor(ref nColor);
                                if (color.ColorType == Module.Enum.OfficeColorEnum.Rgb)
                                {
                                    System.Drawing.Color colFromArg = System.Drawing.Color.FromArgb(nColor);
                                    nColor = System.Drawing.Color.FromArgb(colFromArg.R, colFromArg.G, colFromArg.B).ToArgb();
                                    data.bgColorData.nThemeIndex = (int)color.ThemeIndex;
                                    data.bgColorData.nBrightness = (int)color.BrightnessIndex;
                                }
                                data.bgColorData.nColor = nColor;
                                data.bgColorData.nColorType = (int)color.ColorType;
                                data.bgColorData.nColorID = color.Id;
                            }

                            datas.Add(data);
                        }
                    }

                    try
                    {

                        // A response is sent only when PowerPoint is the host. For other hosts the
                        // request gets no reply, though ret is still true.
                        if (module.HostType == ADXOfficeHostApp.ohaPowerPoint)
                        {
                            Microsoft.Office.Interop.PowerPoint.Application pptApp = this.module.PptApp;

                            List<int> nums = new List<System.Int32>();
                            chartEditHelper.GetThemeColor(pptApp, ref nums);
                            EventEditChart.SendData[] sendDatas = datas.ToArray();
                            // These starting values are sent for any field that GetCommData does
                            // not overwrite: range 0 to 100, zero digits, and both percent and
                            // value shown.
                            double fMinValue = 0.0;
                            double fMaxValue = 100.0;
                            int nDigitValue = 0;

                            bool bPercent = true;
                            bool bValue = true;

                            chartEditHelper.GetCommData(ref fMinValue, ref fMaxValue, ref nDigitValue, ref bPercent, ref bValue);

                            sendData.Response.MinValue = fMinValue;
                            sendData.Response.MaxValue = fMaxValue;
                            sendData.Response.DigitValue = nDigitValue;
                            sendData.Response.ShowPrecent = bPercent;
                            sendData.Response.ShowValue = bValue;
                            sendData.Response.sendDatas = sendDatas;

                            // Theme colors from GetThemeColor travel in the same response as the
                            // group data.
                            sendData.Response.themeColors = nums.ToArray();
                            sendData.SendResponse();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventEditChartInitData 异常");
                    }
                }

                ret = true;
            }
            else if (message.EventId == SybeNix.Event.Events.EventIds.EEventEditChartCommonData)
            {
                EventEditChartCommonData sendData = new EventEditChartCommonData();
                if (sendData.FromEventData(message))
                {
                    try
                    {
                        // New min, max, digits and display flags are applied only when a helper
                        // exists. Code 1 is sent back even when there is no helper.
                        if (this.chartEditHelper != null)
                        {
                            double fMinValue = sendData.Data.MinValue;
                            double fMaxValue = sendData.Data.MaxValue;
                            int nDigitValue = sendData.Data.DigitValue;

                            bool bPercent = sendData.Data.ShowPrecent;
                            bool bValue = sendData.Data.ShowValue;

                            chartEditHelper.UpdateCommonData(fMinValue, fMaxValue, nDigitValue, bPercent, bValue);
                        }
                        sendData.Response.code = 1;
                        sendData.SendResponse();
                    }
                    catch (System.Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventEditChartCommonData 异常");
                    }
                }

                ret = true;
            }
            else if (message.EventId == SybeNix.Event.Events.EventIds.EEventEditChartGroupData)
            {
                EventEditChartGroupData sendData = new EventEditChartGroupData();
                if (sendData.FromEventData(message))
                {
                    int nID = sendData.Data.ID;
                    double fCurValue = sendData.Data.CurValue;
                    // The two incoming color records are copied field by field into ColorData
                    // values for the helper.
                    ColorData colDataFor = new ColorData();
                    ColorData colDataBg = new ColorData();
                    colDataFor.nColorID = sendData.Data.forceColor.nColorID;
                    colDataFor.nColorType = sendData.Data.forceColor.nColorType;
                    colDataFor.nColor = sendData.Data.forceColor.nColor;
                    colDataFor.nThemeIndex = sendData.Data.forceColor.nThemeIndex;
                    colDataFor.nBrightness = sendData.Data.forceColor.nBrightness;

                    colDataBg.nColorID = sendData.Data.bgColor.nColorID;
                    colDataBg.nColorType = sendData.Data.bgColor.nColorType;
                    colDataBg.nColor = sendData.Data.bgColor.nColor;
                    colDataBg.nThemeIndex = sendData.Data.bgColor.nThemeIndex;
                    colDataBg.nBrightness = sendData.Data.bgColor.nBrightness;
                    try
                    {
                        // The reply carries code 1 and the helper's current list of used colors.
                        // If no helper exists yet, this call throws, the exception is logged, and
                        // no response is sent.
                        chartEditHelper.UpdateGroupData(nID, fCurValue, colDataFor, colDataBg);
                        List<int> nums = chartEditHelper.GetUsedColor();
                        sendData.Response.code = 1;
                        sendData.Response.usedColor = nums.ToArray();
                        sendData.SendResponse();
                    }
                    catch (System.Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "EEventEditChartGroupData 异常");
                    }
                }

                ret = true;
            }
            else if (message.EventId == SybeNix.Event.Events.EventIds.EEventOpenEditChart)
            {
                // Only triggers the local Edit Chart action. ret stays false, so the caller sees
                // the message as not handled.
                EventOpenChartEdit sendData = new EventOpenChartEdit();
                if (sendData.FromEventData(message))
                {
                    //本地收到开启图形编辑
                    ClickFrmNoifiy();
                }

            }
            else
            {
                ret = OnPluginMessage(message);
            }
            return ret;
        }

        /// <summary>
        /// TIP 提示
        /// </summary>
        /// <param name="strTipInfo"></param>
        private void TipNotify(string strTipInfo)
        {

            // Resolves the window with GetDirectHWnd from the application itself, while the other
            // senders take it from the active window.
            System.IntPtr hWnd = HwndCommon.GetDirectHWnd(module.PptApp);

            new EventTipInfo()
            {
                Data = { tipinfo = strTipInfo, DirectHwnd = (uint)hWnd }
            }.Send();
        }

        /// <summary>
        /// 获取扩展名
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string GetExtName(string filePath)
        {
            // Returns the text from the last dot to the end, dot included. For example, "a.b.pptx"
            // gives ".pptx". A path with no dot makes LastIndexOf return -1, and Substring then
            // throws.
            return filePath.Substring(filePath.LastIndexOf(@"."), filePath.Length - filePath.LastIndexOf("."));
        }
        #endregion
    }
}
