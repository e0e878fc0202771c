using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using AddinExpress.MSO;

namespace OfficeHost
{
    /// <summary>
    /// Plays Office for the add-in: <c>mono OfficeHost.exe powerpoint|word|excel [document]</c>
    /// starts the stand-in application, opens the document, loads SybeNix.Addin.AddinModule the way
    /// Office loads a registered add-in, and then runs the host's message loop while it reads one
    /// command a line from stdin (see Usage).
    /// </summary>
    internal static class Program
    {
        const string Usage = @"commands:
  click <id>               click a ribbon button (or backstage command, or toggle a check box)
  type <id> <text>         type text into a ribbon edit box
  tick <id> on|off         set a ribbon check box
  label <id>               the label Office shows for a control (asks the add-in's callback)
  select ...               powerpoint: slides <n>.. | shapes <name>.. | text <shape> | none
                           word: paragraph <n> | none;  excel: <range such as A1:B3>
  answer <file> | cancel    answer the next file dialog with that file, or cancel it
                           (message boxes are printed as ""message: ..."" and closed)
  open <file> | new | close | save [file]
  state                    print the document's state
  wait <ms>                run the message loop for a while
  quit";

        const string AddinProgId = "SybeNix.Addin.AddinModule, SybeNix.Addin";

        [STAThread]
        static int Main(string[] args)
        {
            // Exit code 2 means bad arguments.
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: OfficeHost.exe powerpoint|word|excel [document]");
                return 2;
            }
            Host host = Host.Create(args[0]);
            if (host == null)
            {
                Console.Error.WriteLine("unknown host " + args[0]);
                return 2;
            }
            // With true, a missing assembly or type throws and ends the program.
            Type moduleType = Type.GetType(AddinProgId, true);
            // Registration must come first, because the loader only loads registered module types.
            ADXLoader.Register(moduleType);
            ADXAddinModule module = ADXLoader.Load(moduleType, host.Application);
            // As Office does, the document named on the command line opens once the add-ins are loaded.
            if (args.Length == 2)
            {
                host.Open(args[1]);
            }
            Console.WriteLine("loaded " + module.AddinName + " into " + module.HostType + " " + module.HostVersion);

            Dialogs.Start();
            BlockingCollection<string> lines = new BlockingCollection<string>();
            // Console reads block, so stdin is read on its own thread while this thread keeps
            // pumping messages. As a background thread, it does not keep the process alive.
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                // At end of input, the main loop ends once the remaining lines are taken.
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();

            while (!lines.IsCompleted)
            {
                string line;
                // While no line is waiting, the host's messages are pumped for 20 ms, so the
                // add-in and the dialog timer keep running.
                if (!lines.TryTake(out line))
                {
                    ADXLoader.DoEvents(20);
                    continue;
                }
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Blank lines and lines starting with # are skipped.
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                if (words[0] == "quit")
                {
                    break;
                }
                // A failing command prints its error and the loop goes on with the next line.
                try
                {
                    Run(host, module, words, line.Trim());
                    Console.WriteLine("ok");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                }
            }
            host.Quit();
            module.Dispose();
            // The add-in's pipe client runs threads of its own; the host process ends with them.
            Environment.Exit(0);
            return 0;
        }

        static void Run(Host host, ADXAddinModule module, string[] w, string line)
        {
            switch (w[0])
            {
                case "click": ADXLoader.Click(module, Arg(w, 1)); break;
                case "type": ADXLoader.Type(module, Arg(w, 1), Rest(line, 2)); break;
                // Any word but "on" turns the box off.
                case "tick": ADXLoader.Tick(module, Arg(w, 1), Arg(w, 2) == "on"); break;
                case "label": Console.WriteLine(ADXLoader.RibbonOf(module).GetLabel(Arg(w, 1))); break;
                case "answer": Dialogs.Answer(Path.GetFullPath(Rest(line, 1))); break;
                case "cancel": Dialogs.Answer(null); break;
                case "select": host.Select(w.Skip(1).ToArray()); break;
                case "open": host.Open(Rest(line, 1)); break;
                case "new": host.New(); break;
                case "close": host.Close(); break;
                case "save": host.Save(w.Length > 1 ? Rest(line, 1) : null); break;
                case "state": host.PrintState(Console.Out); break;
                case "wait": ADXLoader.DoEvents(int.Parse(Arg(w, 1))); break;
                case "help": Console.WriteLine(Usage); break;
                default: throw new ArgumentException("unknown command " + w[0] + "; try help");
            }
        }

        static string Arg(string[] w, int i)
        {
            if (i >= w.Length)
            {
                throw new ArgumentException("missing argument");
            }
            return w[i];
        }

        /// <summary>The rest of the line after the first n words.</summary>
        static string Rest(string line, int n)
        {
            // Splitting into at most n+1 parts keeps the rest of the line whole, spaces included.
            // "type box hello world" with n = 2 gives "hello world".
            string[] parts = line.Split(new[] { ' ' }, n + 1, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length <= n)
            {
                throw new ArgumentException("missing argument");
            }
            return parts[n];
        }
    }
}
