/*
 * Sits between the Office add-in module and five sub-controllers, passing host callbacks (ribbon
 * actions, window and document events, task pane creation) on to them; most wrappers swallow any
 * exception so it never reaches the host. When the host finishes initializing, it records which
 * host is loaded and whether the process looks like WPS. It then starts a background thread that
 * launches the external SybeNix.App.exe if its named mutex is absent, and opens a named-pipe
 * EventClient under that same IPC name. Incoming pipe messages go through a chain of controllers,
 * and ping messages feed a watchdog timer that can kill the launched process.
 * OnHostApplicationInitialized must run before SendEvent, because it is what creates _eventClient.
 */
using AddinExpress.MSO;
using SybeNix.Addin.Controller;
using SybeNix.Addin.ExcelFile;
using SybeNix.Addin.PPTFile;
using SybeNix.Addin.WordFile;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Event.Events;
using SybeNix.Helper;
using SybeNix.Helper.Extend;
using SybeNix.Ipc;
using SybeNix.Module.Enum;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace SybeNix.Addin.App
{
    /// <summary>
    /// 插件主控制器，负责UI控件与子模块控制器之间的交互
    /// </summary>
    internal class AppManager : Singleton<AppManager>, IEventSender
    {
        /// <summary>
        /// 工具控制器
        /// </summary>
        ToolController toolController = null;

        /// <summary>
        /// 资源控制器
        /// </summary>
        ResourceController resourceController = null;

        /// <summary>
        /// 用户控制器
        /// </summary>
        UserController userController = null;

        /// <summary>
        /// 应用控制器
        /// </summary>
        AppController appController = null;

        /// <summary>
        /// AI工具控制器
        /// </summary>
        AIToolController aitoolController = null;

        static AutoResetEvent _workerEvent = new AutoResetEvent(false);
        static AutoResetEvent _mainEvent = new AutoResetEvent(false);
        /// <summary>
        /// Counts consecutive SendEvent calls made while the pipe was disconnected, and is reset to
        /// 0 by any direct push; IsHideMenu turns true once it passes 5, so on the sixth such call
        /// in a row.
        /// </summary>
        int nRunExeCount = 0;
        /// <summary>
        /// 插件模块
        /// </summary>
        private AddinModule module { get; set; }

        /// <summary>
        /// 事件客户端
        /// </summary>
        EventClient _eventClient = null;

        /// <summary>
        /// 事件工厂
        /// </summary>
        EventFactory _evenFactory = null;

        /// <summary>
        /// 当前OFFICE应用程序的类型
        /// </summary>
        OfficeHostEnum _hostType = OfficeHostEnum.office;

        /// <summary>
        /// 后台客户端进程
        /// </summary>
        Process fAppProcess = null;
        /// <summary>
        /// Serializes the check-then-launch steps of the startup thread and the SendEvent retry
        /// threads, so two threads cannot both see no mutex and start two processes.
        /// </summary>
        private readonly object fAppLock = new object();
        /// <summary>
        /// Watchdog timer; runAppClient sets its interval and handler and enables it after each
        /// successful launch, and OnTimer_CheckApp stops it.
        /// </summary>
        System.Timers.Timer fTimerCheckApp = new System.Timers.Timer();
        /// <summary>
        /// Set when the process is launched and on every ping message; the watchdog compares it
        /// with the current time.
        /// </summary>
        DateTime fLastAppPing = DateTime.Now;
        /// <summary>
        /// Becomes the fourth segment of the launch command; it stays "office" unless the host
        /// branch in OnHostApplicationInitialized matched its substring and set it to "wps".
        /// </summary>
        string hostName2 = "office";
        /// <summary>
        /// 构造函数
        /// </summary>
        internal AppManager()
        {
            // Every controller built below receives this same module instance.
            module = AddinModule.CurrentInstance;

            //创建各类控制器
            toolController = new ToolController(module);
            resourceController = new ResourceController(module);
            userController = new UserController(module);
            appController = new AppController(module);
            aitoolController = new AIToolController(module);
        }

        #region Addin回调函数

        /// <summary>
        /// 处理主程序启动完成
        /// </summary>
        internal void OnHostApplicationInitialized()
        {
            // When disabled, nothing below runs, so _eventClient stays null and the external
            // process is never started from here.
            if (AppEnv.Disabled)
            {
                return;
            }

            // Process.ToString includes the process name in parentheses; the checks below are
            // case-sensitive substring matches anywhere in that whole string.
            string strCurProcess = Process.GetCurrentProcess().ToString();
            // Hosts are tested in the order PowerPoint, Word, Excel, and the first non-null
            // application wins; if none is present, _hostType keeps its default of office.
            if (module.PptApp != null)
            {
                if (strCurProcess.Contains("wpp"))
                {
                    hostName2 = "wps";
                }

                _hostType = OfficeHostEnum.ppt;
            }
            else if (module.WordApp != null)
            {
                if (strCurProcess.Contains("wps"))
                {
                    hostName2 = "wps";
                }

                _hostType = OfficeHostEnum.word;
            }
            else if (module.ExcelApp != null)
            {
                if (strCurProcess.Contains("et"))
                {
                    hostName2 = "wps";
                }
                _hostType = OfficeHostEnum.excel;
            }

            if (appController != null)
            {
                appController.OnHostApplicationInitialized();
            }



            //初始化各类线程池
            ActionExtend.Initialize();

            //初始化事件
            _evenFactory = new EventFactory(this);
            // The launch runs off the host's startup thread, so host startup does not wait on the
            // mutex check or Process.Start; it takes the same lock as SendEvent's retry.
            Thread thread = new Thread(new ParameterizedThreadStart((obj) =>
            {
                lock (fAppLock)
                {
                    if (!checkAppClientIsRuning())
                    {
                        runAppClient();
                    }
                }
            }));
            thread.Start();
            // This name is also the mutex name checked by checkAppClientIsRuning and the third
            // segment of the launch command, which links the process and the pipe.
            string name = AppEnv.AppIpcName;
            //初始化事件客户端       
            _eventClient = new EventClient(name)
            {
                AutoReconnect = true,
            };
            // The handlers are attached before Start, so a connection made as soon as the client
            // starts is still observed.
            _eventClient.Connected += EventClient_OnConnected;
            _eventClient.Disconnected += EventClient_OnDisconnected;
            _eventClient.ServerMessage += EventClient_OnServerMessage;
            _eventClient.Start();
            resourceController.SetAppControl(appController);
        }

        /// <summary>
        /// 处理Ribbon加载完成
        /// </summary>
        internal void OnRibbonLoaded()
        {
            appController.OnRibbonLoaded();
        }

        /// <summary>
        /// Passes the control and its key to appController only; unlike OnRibbonActionCommon, no
        /// other controller is asked, and errors are logged.
        /// </summary>
        internal void OnRibbonActionCommon2(IRibbonControl control, string strKey)
        {
            try
            {
                appController.OnRibbonActionCommon2(control, strKey);
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, $"Ribbon button exec OnRibbonActionCommon2 ");
            }
        }
        /// <summary>
        /// Ribbon菜单项单击事件
        /// </summary>
        internal void OnRibbonActionCommon(IRibbonControl control)
        {
            try
            {
                // Chain of responsibility: appController, then userController, then
                // aitoolController; the first that returns true ends the search. toolController
                // and resourceController are never consulted here.
                if (appController.OnRibbonActionCommon(control))
                {
                    return;
                }

                if (userController.OnRibbonActionCommon(control))
                {
                    return;
                }

                aitoolController.OnRibbonActionCommon(control);
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, $"Ribbon button exec OnRibbonActionCommon ");
            }
        }


        /// <summary>
        /// Like the wrappers that follow, forwards to appController and discards any exception so
        /// it does not propagate into the host.
        /// </summary>
        internal void OnAi_New()
        {
            try
            {
                appController.AI_NEW();
            }
            catch (Exception)
            {
            }
        }
        internal void OnOpenFileDir()
        {
            try
            {
                appController.OpenFileDir();
            }
            catch (Exception)
            {
            }
        }


        internal void OnAiPptBuild()
        {
            try
            {
                appController.AipptBuild();
            }
            catch (Exception)
            {
            }
        }


        internal void OnCheckBox(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                appController.OnCheckBox(sender, control, pressed);
            }
            catch (Exception)
            {
            }
        }


        internal void OnSelectionChange()
        {
            try
            {
                appController.OnSelectionChange();
            }
            catch (Exception)
            {
            }
        }

        internal void OnWindowActivate(object sender, object hostObj, object window)
        {
            try
            {
                appController.OnWindowActivate(sender, hostObj, window);
            }
            catch (Exception)
            {
            }
        }

        internal void OnWindowDeactivate(object sender, object hostObj, object window)
        {
            try
            {
                appController.OnWindowDeactivate(sender, hostObj, window);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 当前是否选中图片
        /// </summary>
        internal bool GetIsSelectImage()
        {
            // Guards against a null controller; in that case the answer is simply "no image
            // selected".
            if (toolController == null)
            {
                return false;
            }
            return toolController.IsSelectImage();
        }

        /// <summary>
        /// 选择内容改变事件
        /// </summary>
        internal void OnWindowSelectChange(object sender, object hostObj)
        {
            //图表控件选择变化事件
            try
            {
                // Selection changes go only to toolController, unlike most callbacks, and failures
                // are logged rather than silently dropped.
                toolController.BDisChartDlg(sender, hostObj);
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, $"PptEvent_OnWindowSelectChange 异常");
            }

        }

        /// <summary>
        /// 处理插件启动完成
        /// </summary> 
        internal void OnAddinStartupComplete(object sender, EventArgs e)
        {
            try
            {
                appController.OnAddinStartupComplete(sender, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 处理新建幻灯片完成
        /// </summary>
        internal void OnAfterNewPresentation(object sender, object hostObj)
        {
            try
            {
                appController.OnAfterNewPresentation(sender, hostObj);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 处理幻灯片打开完成
        /// </summary>
        internal void OnAfterPresentationOpen(object sender, object hostObj)
        {
            try
            {
                appController.OnAfterPresentationOpen(sender, hostObj);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 幻灯片关闭时清理资源
        /// </summary>
        internal void OnPresentationCloseFinal(object sender, object presentation)
        {
            try
            {
                // The hook is removed before appController's close handling runs. Both calls share
                // one try, so if unhooking throws, appController is not notified of the close.
                toolController.UnhookWindowsHook();

                appController.OnPresentationCloseFinal(sender, presentation);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Intentionally does nothing; close cleanup happens in OnPresentationCloseFinal.
        /// </summary>
        internal void OnPresentationClose(object sender, object hostObj)
        {

        }

        internal void OnPopNewPage()
        {
            try
            {
                appController.OnPopNewPage();
            }
            catch (Exception)
            {
            }
        }
        internal void OnWordDocumentOpen(object sender, object hostObj)
        {
            try
            {
                appController.OnWordDocumentOpen(sender, hostObj);
            }
            catch (Exception)
            {
            }
        }
        internal void OnWordNewDocument(object sender, object hostObj)
        {
            try
            {
                appController.OnWordNewDocument(sender, hostObj);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 通信方法

        /// <summary>
        /// 发送主程序在前台显示的消息
        /// </summary>
        internal void SendRibbonActive()
        {
            appController.SendRibbonActive();
        }

        /// <summary>
        /// 接收事件并且转发出去
        /// </summary>
        /// <param name="evtData">事件参数</param> 
        /// <returns>true:发送成功， false:发送失败</returns>
        public bool SendEvent(EventData evtData)
        {
            // Fast path: a connected pipe sends the event inline and clears the failure counter.
            if (_eventClient.IsConnected())
            {
                _eventClient.PushMessage(evtData);
                nRunExeCount = 0;
                return true;
            }
            // Each call made while disconnected raises the counter that IsHideMenu reads; it is
            // cleared only by a later connected call.
            nRunExeCount++;

            // The retry runs on a new thread so the caller is not blocked by the launch or by the
            // wait for the connection.
            Thread thread = new Thread(new ParameterizedThreadStart((obj) =>
            {
                lock (fAppLock)
                {
                    Process runningProcess = fAppProcess;
                    // Launches only when the mutex is absent and there is no live tracked process
                    // either. This avoids a second launch while a just-started process has not yet
                    // created its mutex.
                    if (!checkAppClientIsRuning() && (runningProcess == null || runningProcess.HasExited))
                    {
                        if (!runAppClient())
                        {
                            return;
                        }
                    }
                }

                // Waits up to 10000 ms (10 s); if the pipe is still down after that, this event is
                // dropped without being queued.
                _eventClient.WaitForConnection(10000);
                if (!_eventClient.IsConnected())
                {
                    return;
                }

                _eventClient.PushMessage(evtData);
            }));

            thread.Start();

            // Both return paths give true, so the result does not mean delivery happened; a queued
            // retry can still fail silently.
            return true;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// True only when the host is PowerPoint and OfficeVersion.GetVersion maps its version to
        /// the Word2007 value; any exception yields false.
        /// </summary>
        internal bool IsPPT2007()
        {
            try
            {
                if (module.HostType == ADXOfficeHostApp.ohaPowerPoint && OfficeVersion.GetVersion(module.PptApp) == OfficeVersionEnum.Word2007)
                    return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        internal bool IsHideMenu()
        {
            // Example: six disconnected SendEvent calls in a row leave the counter at 6, and 6 > 5
            // returns true; one connected send resets it to 0.
            if (nRunExeCount > 5)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 私有函数

        /// <summary>
        /// 检查后台客户端是否启动
        /// </summary>
        /// <returns>true:启动 false: 没启动</returns>
        private bool checkAppClientIsRuning()
        {
            try
            {
                // Only the existence of the named mutex matters, so the opened handle is closed
                // right away; any exception is treated as "not running".
                Mutex hMutex = null;
                bool ret = Mutex.TryOpenExisting(AppEnv.AppIpcName, out hMutex);
                if (hMutex != null)
                    hMutex.Close();

                return ret;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 定时查询app入口
        /// </summary>
        /// <param name="sender">定时类</param>
        /// <param name="e">参数</param>
        private void OnTimer_CheckApp(object sender, EventArgs e)
        {
            try
            {
                // Example: with the last ping at T and the timer firing every 5 s, the tick at
                // T+60 or later sees at least 60 seconds, kills the process and stops the timer
                // until the next launch restarts it.
                TimeSpan ts = DateTime.Now - fLastAppPing;
                if (fAppProcess != null && ts.TotalSeconds >= 60)
                {
                    fAppProcess.Kill();
                    fAppProcess = null;
                    fTimerCheckApp.Stop();
                }
            }
            catch (Exception)
            {
                // If Kill fails, for example because the process already exited, the handle is
                // forgotten and the timer stopped anyway, so the next SendEvent retry can launch
                // again.
                fAppProcess = null;
                fTimerCheckApp.Stop();
            }
        }

        /// <summary>
        /// 启动客户端进程
        /// </summary>
        /// <returns>启动成功返回true FALSE:false</returns>
        private bool runAppClient()
        {
            try
            {
                // Rechecked here because SendEvent can reach this method by its own path,
                // independently of startup.
                if (AppEnv.Disabled)
                {
                    return false;
                }

                // A missing executable returns false, which makes the SendEvent retry thread give
                // up without waiting for a connection.
                string strExePath = Path.Combine(AppConfig.AppPath, "SybeNix.App.exe");
                if (!File.Exists(strExePath))
                {
                    return false;
                }

                // The default is kept when the process name lookup for a wps host throws.
                string strHostName = "unknow";
                if (_hostType == OfficeHostEnum.wps)
                {
                    try
                    {
                        strHostName = Process.GetCurrentProcess().ProcessName;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    strHostName = OfficeVersion.GetHostName(_hostType);
                }

                // The arguments are four slash-joined segments: host name, host version, IPC name
                // and hostName2, so a WPS-detected host ends the command with "/wps".
                string strCmd = string.Format("/runapp {0}/{1}/{2}/{3}", strHostName, module.HostVersion, AppEnv.AppIpcName, hostName2);
                // Process.Start can return null when no new process resource is started; that case
                // counts as a failed launch.
                fAppProcess = Process.Start(strExePath, strCmd);
                if (fAppProcess == null)
                {
                    return false;
                }

                // Resetting the ping time gives a freshly started process a full 60-second grace
                // period before the watchdog can kill it.
                fLastAppPing = DateTime.Now;
                fTimerCheckApp.Interval = 5 * 1000; //5s
                // Removing the handler before adding it keeps exactly one subscription, even after
                // repeated launches.
                fTimerCheckApp.Elapsed -= OnTimer_CheckApp;
                fTimerCheckApp.Elapsed += OnTimer_CheckApp;
                fTimerCheckApp.Enabled = true;
                return true;

            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "启动C++主程序异常runAppClient");
                return false;
            }
        }

        /// <summary>
        /// 处理接收到的管道消息
        /// </summary>
        /// <param name="connection">通道</param>
        /// <param name="message">消息</param>
        private void EventClient_OnServerMessage(NamedPipeConnection<EventData, EventData> connection, EventData message)
        {
            try
            {
                // Handling is moved to the ActionExtend worker pool so the pipe reader is not
                // blocked; ActionExtend.Initialize must therefore have run before the client
                // starts.
                ActionExtend.RunAsync(delegate
                {
                    try
                    {
                        // The ping time is refreshed before the chain, so it updates even when a
                        // controller below consumes the ping.
                        if (message.EventId == EventIds.EEventPing)
                        {
                            fLastAppPing = DateTime.Now;
                        }

                        // Dispatch order is app, user, tool, resource, then AI tool; the first
                        // controller returning true stops the chain, and aitoolController gets
                        // whatever is left.
                        if (appController.OnServerMessage(message))
                        {
                            return;
                        }

                        if (userController.OnServerMessage(message))
                        {
                            return;
                        }

                        if (toolController.OnServerMessage(message))
                        {
                            return;
                        }

                        if (resourceController.OnServerMessage(message))
                        {
                            return;
                        }

                        aitoolController.OnServerMessage(message);
                    }
                    catch (Exception ex)
                    {
                        LoggerCommon.Instance.Error(ex, "[AppManager] EventClient_OnServerMessage");
                    }


                });
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, $"[AppManager] EventClient_OnServerMessage ");
            }


        }

        /// <summary>
        /// 处理管道连接成功
        /// </summary>
        /// <param name="connection">通道</param>
        private void EventClient_OnConnected(NamedPipeConnection<EventData, EventData> connection)
        {
            // appController is asked first, and userController is told about the connection only
            // when appController returns false.
            ActionExtend.RunAsync(delegate
            {
                if (appController.OnConnected())
                {
                    return;
                }

                userController.OnConnected();
            });
        }

        /// <summary>
        /// 处理管道断开连接
        /// </summary>
        /// <param name="connection">通道</param>
        private void EventClient_OnDisconnected(NamedPipeConnection<EventData, EventData> connection)
        {
            // Same order as connect: userController sees the disconnect only if appController does
            // not claim it.
            ActionExtend.RunAsync(delegate
            {
                if (appController.OnDisconnected())
                {
                    return;
                }

                userController.OnDisconnected();
            });
        }

        #endregion

        #region IAppView


        /// <summary>
        /// Task-pane creation for each host is passed to appController, with exceptions discarded
        /// as in the other wrappers.
        /// </summary>
        internal void OnFrmPptResourceTaskPanesHandleCreated(FrmPPTResourceTaskPane sender)
        {
            try
            {
                appController.OnFrmPptResourceTaskPanesHandleCreated(sender);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Word
        internal void OnFrmWordResourceTaskPanesHandleCreated(FrmWordResourceTaskPane sender)
        {
            try
            {
                appController.OnFrmWordResourceTaskPanesHandleCreated(sender);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Excel
        internal void OnFrmExcelResourceTaskPanesHandleCreated(FrmExcelResourceTaskPane sender)
        {
            try
            {
                appController.OnFrmExcelResourceTaskPanesHandleCreated(sender);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The Excel left-side task pane has its own callback, separate from the main Excel
        /// resource pane above.
        /// </summary>
        internal void OnFrmExcelLeftResourceTaskPanesHandleCreated(FrmExcelTaskPaneLeft sender)
        {
            try
            {
                appController.OnFrmExcelLeftResourceTaskPanesHandleCreated(sender);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
