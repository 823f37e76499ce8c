using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tsimul.Tests
{
    /// <summary>
    /// Runs test code on one Windows Forms thread with a live message loop, and answers the
    /// program's modal dialogs: message boxes are recorded and answered (OK, or No where there is
    /// one, unless a test queues another answer), file dialogs are given the queued path.
    /// </summary>
    public static class Gui
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        static Control marshal;
        static readonly string startFolder = ProjectRoot();

        /// <summary>The folder the README starts the program in: the one holding Icons/.</summary>
        static string ProjectRoot()
        {
            string folder = System.IO.Path.GetDirectoryName(typeof(Gui).Assembly.Location);
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(folder, "Icons")))
                folder = System.IO.Path.GetDirectoryName(folder);
            return folder;
        }

        static void StartThread()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                IntPtr handle = marshal.Handle;
                Application.ThreadException += (s, e) => Errors.Add(e.Exception);
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerDialog();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>Runs the action on the UI thread and rethrows what it threw.</summary>
        public static void Run(Action action)
        {
            if (marshal == null)
                StartThread();
            Exception error = null;
            marshal.Invoke((MethodInvoker)delegate
            {
                try { action(); Application.DoEvents(); }
                catch (Exception e) { error = e; }
            });
            if (error != null)
                throw new Exception("UI action failed", error);
        }

        /// <summary>A new main window, shown and loaded as Program.Main does; messages and answers start empty.</summary>
        public static Form1 Start()
        {
            Form1 form = null;
            // The program keeps the folder it starts in; file dialogs of earlier tests move it.
            System.IO.Directory.SetCurrentDirectory(startFolder);
            Messages.Clear();
            Errors.Clear();
            answers.Clear();
            Run(() => { form = new Form1(); form.Show(); });
            return form;
        }

        /// <summary>Queues what the next modal dialog gets.</summary>
        public static void Answer(Action<Form> answer) { answers.Enqueue(answer); }

        public static void Answer(DialogResult result) { Answer(f => f.DialogResult = result); }

        /// <summary>The next file dialog gets this path, typed into its name box and confirmed.</summary>
        public static void AnswerFile(string path)
        {
            Answer(f =>
            {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.Parent == f).Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save" || b.Text == "&Open" || b.Text == "&Save").PerformClick();
            });
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        static void AnswerDialog()
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
                return;
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
                Messages.Add((string)text.GetValue(dialog));
            if (answers.Count > 0)
                answers.Dequeue()(dialog);
            else if (text != null)
            {
                object buttons = dialog.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                dialog.DialogResult = buttons.ToString().Contains("No") ? DialogResult.No : DialogResult.OK;
            }
            else
                dialog.DialogResult = DialogResult.Cancel;
        }

        /// <summary>A field of the form, such as a menu item or a button, by its name in the code.</summary>
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Form1 form, string item)
        {
            object o = Get<object>(form, item);
            Run(() =>
            {
                Assert.True(o is ToolStripItem ? ((ToolStripItem)o).Enabled : ((Control)o).Enabled, item + " is disabled");
                if (o is ToolStripItem) ((ToolStripItem)o).PerformClick();
                else ((Button)o).PerformClick();
            });
        }

        /// <summary>Adds a transaction box per text with the given Add item and types the text into it.</summary>
        public static void Type(Form1 form, string addItem, params string[] transactions)
        {
            for (int i = 0; i < transactions.Length; i++)
            {
                Click(form, addItem);
                int box = i;
                Run(() => Get<RichTextBox[]>(form, "richTextBox")[box].Text = transactions[box]);
            }
        }

        public static string Text(Form1 form, string control)
        {
            string text = null;
            Run(() => text = Get<Control>(form, control).Text);
            return text;
        }

        public static bool Checked(Form1 form, string checkBox)
        {
            bool value = false;
            Run(() => value = Get<CheckBox>(form, checkBox).Checked);
            return value;
        }

        /// <summary>A file in the temp folder with this content, or a fresh name when content is null.</summary>
        public static string TempFile(string content, string extension = ".txt")
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tsimul-" + Guid.NewGuid() + extension);
            if (content != null)
                System.IO.File.WriteAllText(path, content);
            return path;
        }

        /// <summary>A button the program put in the left panel, by its text or name; null when there is none.</summary>
        public static Button PanelButton(Form1 form, string text)
        {
            Button button = null;
            Run(() => button = All(Get<SplitContainer>(form, "splitContainer1").Panel1).OfType<Button>().LastOrDefault(b => b.Text == text || b.Name == text));
            return button;
        }

        public static void Press(Form1 form, string text, int times = 1)
        {
            Button button = PanelButton(form, text);
            Assert.True(button != null, text + " is not shown");
            for (int i = 0; i < times; i++)
                Run(() => button.PerformClick());
        }

        /// <summary>The text of a box the program put in the left panel, by its name.</summary>
        public static string PanelText(Form1 form, string name)
        {
            string text = null;
            Run(() => text = All(Get<SplitContainer>(form, "splitContainer1").Panel1).Single(c => c.Name == name).Text);
            return text;
        }

        /// <summary>Clicks the menu item on a worker so that a handler that never returns fails the test instead of hanging it.</summary>
        public static bool ClickReturns(Form1 form, string item, int milliseconds)
        {
            Thread click = new Thread(() => Click(form, item));
            click.IsBackground = true;
            click.Start();
            return click.Join(milliseconds);
        }

        /// <summary>The lock type of each variable in the execute view's lock table.</summary>
        public static string[] LockTypes(Form1 form)
        {
            string[] types = null;
            Run(() => types = Get<System.Array>(form, "VarsDP").Cast<object>()
                .Select(v => (string)v.GetType().GetField("LockType").GetValue(v)).ToArray());
            return types;
        }

        /// <summary>Executes the created schedule to its end with the EXECUTE button; true when the last row was reached.</summary>
        public static bool ExecuteToTheEnd(Form1 form, string executeItem)
        {
            Click(form, executeItem);
            int rows = 0;
            Run(() => rows = Get<RichTextBox[]>(form, "TXexecuteLines").Count(l => l != null));
            Press(form, "EXECUTE (Ctrl+X)");
            if (LockTypes(form).All(t => t == ""))
                return false;
            Press(form, "EXECUTE (Ctrl+X)", rows - 1);
            if (LockTypes(form).Any(t => t != ""))
                return false;
            bool last = false;
            Run(() => last = Get<RichTextBox[]>(form, "TXexecuteLines")[rows - 1].BackColor == System.Drawing.Color.LightSteelBlue);
            return last && !Messages.Contains("Deadlock detected.");
        }
    }
}
