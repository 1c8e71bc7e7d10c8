using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dalrimex;
using Xunit;

namespace dalrimex.Tests
{
    /// <summary>
    /// Starts the BMS stand-in on a pty pair and the program's Form1 on its own UI thread, as the
    /// program does, with the stand-in's port chosen in comboBox4.
    /// </summary>
    public class BoardFixture : IDisposable
    {
        public const string Port = "/dev/ttyUSB77";
        public Form1 Form;
        /// <summary>The program folder (Application.StartupPath), where its data files are.</summary>
        public readonly string Dir = Application.StartupPath;
        private readonly List<string> copied = new List<string>();
        private Exception error;
        private Process board;
        private readonly List<string> lines = new List<string>();
        private Thread ui;

        public BoardFixture()
        {
            // Under the test host the program folder is the host's: the data files are put there.
            string output = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(output, "*", SearchOption.AllDirectories))
            {
                string name = file.Substring(output.Length).TrimStart('/');
                if (name == "set.txt" || name == "int.tbd" || name.StartsWith("setdata"))
                {
                    string target = Path.Combine(Dir, name);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                    copied.Add(target);
                }
            }
            copied.Add(Path.Combine(Dir, "通讯日志.txt"));

            string root = output;
            while (!File.Exists(Path.Combine(root, "dalrimex.csproj")))
                root = Path.GetDirectoryName(root);
            board = new Process();
            board.StartInfo = new ProcessStartInfo("mono", Path.Combine(root, "stubs/BmsStandIn/bin/Debug/net48/BmsStandIn.exe") + " " + Port)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            board.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            board.Start();
            board.BeginOutputReadLine();
            Until(() => Lines().Any(l => l.StartsWith("READY")), 20000);

            var ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += (s, e) => error = e.Exception;
                Form = new Form1();
                Form.Load += (s, e) => ready.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne(30000);
            Ui(() => Get<ComboBox>("comboBox4").Text = Port);
            Until(() => Ui(() => Get<Label>("label143").Text.Contains("SN0123456789") && Get<int[]>("read_t")[4] == 2), 10000);
        }

        public string[] Lines()
        {
            lock (lines) return lines.ToArray();
        }

        /// <summary>Frames the board received after mark (a count from Lines()).</summary>
        public string[] Received(int mark)
        {
            return Lines().Skip(mark).Where(l => l.StartsWith("RX ")).Select(l => l.Substring(3)).ToArray();
        }

        /// <summary>A binary frame as the stand-in logs it: the bytes, chk, 0D.</summary>
        public static string Frame(params int[] bytes)
        {
            int x = 0, s = 0;
            foreach (int v in bytes) { x ^= v; s += v; }
            return string.Join(" ", bytes.Concat(new[] { (x ^ s) & 0xFF, 0x0D }).Select(v => v.ToString("X2")));
        }

        /// <summary>Clicks and returns the frames the board received meanwhile.</summary>
        public string[] Sent(string button)
        {
            int mark = Lines().Length;
            Click(button);
            return Received(mark);
        }

        /// <summary>Clicks a button that must refuse: returns its message box, and nothing may be sent.</summary>
        public string Refused(string button)
        {
            int mark = Lines().Length;
            var boxes = Click(button);
            Assert.Empty(Received(mark));
            return Assert.Single(boxes);
        }

        /// <summary>Sends a control command to the stand-in and waits for its OK.</summary>
        public void Board(string command)
        {
            int mark = Lines().Length;
            board.StandardInput.WriteLine(command);
            board.StandardInput.Flush();
            Until(() => Lines().Skip(mark).Any(l => l.StartsWith("OK")), 5000);
        }

        public T Get<T>(string name)
        {
            FieldInfo f = typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(f.IsStatic ? null : Form);
        }

        public void Set<T>(string name, T value)
        {
            FieldInfo f = typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            f.SetValue(f.IsStatic ? null : Form, value);
        }

        public string Text(string control)
        {
            return Ui(() => Get<Control>(control).Text);
        }

        /// <summary>The colour of a status lamp.</summary>
        public int Lamp(string pictureBox)
        {
            return Ui(() => ((System.Drawing.Bitmap)Get<PictureBox>(pictureBox).Image).GetPixel(0, 0).ToArgb());
        }

        public void Type(string control, string text)
        {
            Ui(() => Get<Control>(control).Text = text);
        }

        /// <summary>Clicks a button and returns the texts of the message boxes it raised, each answered with answer.</summary>
        public List<string> Click(string button, DialogResult answer = DialogResult.OK)
        {
            return Run(() => Raise(Get<Control>(button), "OnClick"), answer);
        }

        /// <summary>Switches a timer on and runs its tick at once, as the timer does; returns its message box texts.</summary>
        public List<string> Tick(string timer)
        {
            MethodInfo m = typeof(Form1).GetMethod(timer + "_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
            return Run(() =>
            {
                Get<System.Windows.Forms.Timer>(timer).Enabled = true;
                m.Invoke(Form, new object[] { null, EventArgs.Empty });
            });
        }

        /// <summary>Runs a with a non-numeric board address in comboBox10, then puts "1" back.</summary>
        public void BadAddress(Action a)
        {
            Type("comboBox10", "x");
            try
            {
                a();
            }
            finally
            {
                Type("comboBox10", "1");
            }
        }

        /// <summary>Raises a control's event as the control itself does, whichever page it is on.</summary>
        public static void Raise(Control control, string onEvent)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Ui(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>
        /// Runs a on the UI thread and answers each modal box it opens (message boxes and dialogs)
        /// through answerBox; returns the message box texts.
        /// </summary>
        public List<string> Run(Action a, DialogResult answer = DialogResult.OK, Action<Form> dialog = null)
        {
            var texts = new List<string>();
            IAsyncResult r = Form.BeginInvoke(a);
            while (!r.IsCompleted)
            {
                Thread.Sleep(50);
                Form.BeginInvoke((Action)(() =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f == Form || !f.Visible)
                            continue;
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            FieldInfo t = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            texts.Add(t != null ? (string)t.GetValue(f) : f.Text);
                            f.DialogResult = answer;
                        }
                        else if (dialog != null)
                            dialog(f);
                    }
                }));
            }
            Form.EndInvoke(r);
            Exception e = error;
            error = null;
            if (e != null)
                throw e;
            return texts;
        }

        public static void Until(Func<bool> done, int ms)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                    throw new TimeoutException();
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            try
            {
                Ui(() => Form.Close());
                board.StandardInput.WriteLine("quit");
                board.WaitForExit(5000);
            }
            catch
            {
            }
            if (!board.HasExited)
                board.Kill();
            foreach (string file in copied)
                File.Delete(file);
            if (Directory.Exists(Path.Combine(Dir, "setdata")))
                Directory.Delete(Path.Combine(Dir, "setdata"), true);
        }
    }

    [CollectionDefinition("board")]
    public class BoardCollection : ICollectionFixture<BoardFixture>
    {
    }
}
