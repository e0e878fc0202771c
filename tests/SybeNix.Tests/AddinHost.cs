using AddinExpress.MSO;
using Newtonsoft.Json.Linq;
using SybeNix.Addin;
using SybeNix.Common;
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
    /// <summary>
    /// The companion stand-in's side: its log (every event the add-in sent, one JSON line each) and
    /// its script (events it sends the add-in; lines appended later are sent as they come).
    /// </summary>
    internal static class Companion
    {
        internal const int Wait = 20000;

        internal static string LogPath => Path.Combine(AppConfig.AppPath, "SybeNix.App.log");

        internal static long LogLength => File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0;

        /// <summary>Appends an event (the event classes' JSON) to a script the companion reads.</summary>
        internal static void Send(string script, string json)
        {
            File.AppendAllText(script, json + "\n");
        }

        /// <summary>The first event of that id logged after <paramref name="from"/> that matches, as JSON.</summary>
        internal static JObject WaitForEvent(long from, uint eventId, Func<JObject, bool> match = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < Wait)
            {
                if (File.Exists(LogPath))
                {
                    using (FileStream stream = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        stream.Seek(from, SeekOrigin.Begin);
                        foreach (string line in new StreamReader(stream).ReadToEnd().Split('\n').Where(l => l.Trim().Length > 0))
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
    }

    /// <summary>
    /// A stand-in PowerPoint with the add-in loaded in this process, on a thread of its own that runs
    /// the host's message loop between the actions the tests hand it, as Office's UI thread does.
    /// The companion it starts reads <see cref="Script"/>.
    /// </summary>
    internal static class PowerPointHost
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly Lazy<long> start = new Lazy<long>(Start);
        private static ADXAddinModule module;
        private static PowerPoint.Application application;

        internal static readonly string Script = Path.GetTempFileName();

        /// <summary>The loaded add-in; the first use loads it.</summary>
        internal static ADXAddinModule Module => start.Value >= 0 ? module : null;

        internal static PowerPoint.Application Application => start.Value >= 0 ? application : null;

        /// <summary>Length of the companion's log before the add-in was loaded.</summary>
        internal static long LogStart => start.Value;

        internal static JObject WaitForEvent(uint eventId, Func<JObject, bool> match = null)
        {
            return Companion.WaitForEvent(LogStart, eventId, match);
        }

        internal static void Send(string json)
        {
            Companion.Send(Script, json);
        }

        private static long Start()
        {
            long length = Companion.LogLength;
            Environment.SetEnvironmentVariable("SYBENIX_APP_SCRIPT", Script);
            Thread thread = new Thread(() =>
            {
                application = new PowerPoint.Application();
                application.Presentations.Add();
                ADXLoader.Register(typeof(AddinModule));
                module = ADXLoader.Load(typeof(AddinModule), application);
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

        /// <summary>Runs an action on the host's thread and waits for it.</summary>
        internal static void Do(Action action)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() => { try { action(); } catch (Exception ex) { error = ex; } done.Set(); });
            Assert.True(done.Wait(Companion.Wait));
            if (error != null)
                throw error;
        }
    }

    /// <summary>
    /// example/OfficeHost run as a user runs it (<c>mono OfficeHost.exe host [document]</c>), for the
    /// Word and Excel hosts, which cannot share this process with the PowerPoint one.
    /// </summary>
    internal sealed class OfficeHostProcess : IDisposable
    {
        private readonly Process process;
        private readonly BlockingCollection<string> output = new BlockingCollection<string>();

        internal readonly string Script = Path.GetTempFileName();
        internal readonly long LogStart = Companion.LogLength;

        internal OfficeHostProcess(string host, string document = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "OfficeHost.exe " + host + (document == null ? "" : " \"" + document + "\""))
            {
                WorkingDirectory = AppConfig.AppPath,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["SYBENIX_APP_SCRIPT"] = Script;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) output.Add(e.Data); };
            process.BeginOutputReadLine();
            Expect(line => line.StartsWith("loaded "));
        }

        /// <summary>Runs one OfficeHost command; returns the lines it printed before its "ok".</summary>
        internal string[] Command(string command)
        {
            process.StandardInput.WriteLine(command);
            return Expect(line => line == "ok" || line.StartsWith("error: "));
        }

        internal void Send(string json)
        {
            Companion.Send(Script, json);
        }

        internal JObject WaitForEvent(uint eventId, Func<JObject, bool> match = null)
        {
            return Companion.WaitForEvent(LogStart, eventId, match);
        }

        private string[] Expect(Func<string, bool> last)
        {
            var lines = new System.Collections.Generic.List<string>();
            string line;
            while (output.TryTake(out line, Companion.Wait))
            {
                // The companion writes its log lines to the same console; they are read from its log.
                if (line.StartsWith("{\"Id\""))
                    continue;
                if (line.StartsWith("error: "))
                    throw new InvalidOperationException(line);
                if (last(line))
                    return lines.ToArray();
                lines.Add(line);
            }
            throw new TimeoutException("OfficeHost gave no answer; it printed: " + string.Join("\n", lines));
        }

        public void Dispose()
        {
            process.StandardInput.WriteLine("quit");
            if (!process.WaitForExit(Companion.Wait))
                process.Kill();
        }
    }
}
