using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace OfficeHost
{
    /// <summary>
    /// The user's side of the modal windows the add-in opens on the host's thread: a message box is
    /// read out and closed; a file dialog is answered with the file given beforehand (<c>answer</c>),
    /// or cancelled when none was given. Start it on the host's thread; it leaves other threads' windows alone.
    /// </summary>
    public static class Dialogs
    {
        static readonly Queue<string> answers = new Queue<string>();
        static Timer timer;

        /// <summary>What the dialogs showed and what was answered, one line each.</summary>
        public static event Action<string> Seen = Console.WriteLine;

        /// <summary>The file the next file dialog is answered with; null cancels it.</summary>
        public static void Answer(string file)
        {
            lock (answers)
                answers.Enqueue(file);
        }

        public static void Start()
        {
            if (timer != null)
                return;
            timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => Look();
            timer.Start();
        }

        static void Look()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.AcceptButton is Button && !f.InvokeRequired).ToList())
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    Seen("message: " + text.GetValue(f) + " (" + f.Text + ")");
                    ((Button)f.AcceptButton).PerformClick();
                }
                else if (f.ActiveControl is ComboBox name)
                {
                    string file = null;
                    lock (answers)
                        if (answers.Count > 0)
                            file = answers.Dequeue();
                    Seen("dialog " + f.Text + ": " + (file ?? "cancelled"));
                    if (file == null)
                    {
                        f.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    name.Text = file;
                    ((Button)f.AcceptButton).PerformClick();
                }
            }
        }
    }
}
