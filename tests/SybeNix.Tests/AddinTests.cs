using AddinExpress.MSO;
using Newtonsoft.Json.Linq;
using SybeNix.Addin;
using SybeNix.Addin.Ribbon;
using SybeNix.Common;
using SybeNix.Event.Events;
using SybeNix.Module.Enum;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Tests
{
    public class AddinTests
    {
        private const int Wait = 20000;

        /// <summary>
        /// A stand-in PowerPoint with the add-in loaded, on a thread of its own that runs the host's
        /// message loop between the actions the tests hand it, as Office's UI thread does.
        /// </summary>
        private static class PowerPointHost
        {
            private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
            private static readonly Lazy<long> start = new Lazy<long>(Start);
            private static ADXAddinModule module;

            /// <summary>The loaded add-in; the first use loads it.</summary>
            internal static ADXAddinModule Module => start.Value >= 0 ? module : null;

            /// <summary>Length of the companion's log before the add-in was loaded.</summary>
            internal static long LogStart => start.Value;

            private static long Start()
            {
                long length = File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0;
                Thread thread = new Thread(() =>
                {
                    PowerPoint.Application app = new PowerPoint.Application();
                    app.Presentations.Add();
                    ADXLoader.Register(typeof(AddinModule));
                    module = ADXLoader.Load(typeof(AddinModule), app);
                    while (true)
                    {
                        Action action;
                        if (work.TryTake(out action))
                            action();
                        else
                            ADXLoader.DoEvents(20);
                    }
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Do(() => { });
                return length;
            }

            internal static void Do(Action action)
            {
                Exception error = null;
                ManualResetEventSlim done = new ManualResetEventSlim();
                work.Add(() => { try { action(); } catch (Exception ex) { error = ex; } done.Set(); });
                Assert.True(done.Wait(Wait));
                if (error != null)
                    throw error;
            }
        }

        private static string LogPath => Path.Combine(AppConfig.AppPath, "SybeNix.App.log");

        /// <summary>The first event of that id the companion logged since the add-in was loaded, as JSON.</summary>
        private static JObject WaitForEvent(uint eventId, Func<JObject, bool> match = null)
        {
            long from = PowerPointHost.LogStart;
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < Wait)
            {
                if (File.Exists(LogPath))
                {
                    using (FileStream stream = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        stream.Seek(from, SeekOrigin.Begin);
                        string[] lines = new StreamReader(stream).ReadToEnd().Split('\n');
                        foreach (string line in lines.Where(l => l.Trim().Length > 0))
                        {
                            JObject data = JObject.Parse(line);
                            if ((uint)data["EventId"] != eventId)
                                continue;
                            JObject evt = JObject.Parse((string)data["Msg"]);
                            if (match == null || match(evt))
                                return evt;
                        }
                    }
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("the companion got no event " + eventId + " in " + LogPath);
        }

        [Fact]
        public void StartUpInPowerPointConnectsTheCompanion()
        {
            Assert.Equal(ADXOfficeHostApp.ohaPowerPoint, PowerPointHost.Module.HostType);
            Assert.Equal(OfficeHostEnum.POWERPOINT, AppEnv.HostType);
            WaitForEvent(EventIds.EEventConnected);
            JObject loading = WaitForEvent(EventIds.EEventLoadingTime);
            Assert.Equal("powerpoint.exe", (string)loading["Data"]["processName"]);
        }

        [Fact]
        public void RibbonClickReachesTheCompanion()
        {
            WaitForEvent(EventIds.EEventConnected);
            PowerPointHost.Do(() => ADXLoader.Click(PowerPointHost.Module, "Ribbon_Login"));
            JObject click = WaitForEvent(EventIds.EEventOnRibbonActionCommon, e => (string)e["Data"]["RibbonName"] == "Ribbon_Login");
            Assert.Equal(RibbonIds.Ribbon_Login, (uint)click["Data"]["RibbonId"]);
        }
    }
}
