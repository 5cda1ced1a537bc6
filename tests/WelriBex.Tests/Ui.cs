using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace WelriBex.Tests
{
    // Drives the forms as a user would, on one UI thread; a WinForms timer records and answers
    // message boxes and hands other modal windows to the test.
    public static class Ui
    {
        /// <summary>
        /// Form fields are read by reflection, private ones included.
        /// </summary>
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Every test body runs on the one UI thread, one at a time, in the order queued.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// Cleared at the start of each Run, so it collects across every screen a test opens.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer;
        private static Action<Form> onDialog;

        static Ui()
        {
            // In the test runner's domain, Mono's web services install the ASP.NET configuration system
            // the first time a proxy is built, which hides the appSettings; a program's own domain keeps
            // its client configuration, so the harness builds one proxy and then puts that back.
            FieldInfo system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object client = system.GetValue(null);
            // Called only for its side effect on the configuration; the ArgumentNullException it
            // may throw here is ignored.
            try { new RalvodorWS.PDAServiceImplService(); }
            catch (ArgumentNullException) { }
            system.SetValue(null, client);
            Thread thread = new Thread(() =>
            {
                // Created on this thread, its ticks come only while a modal window pumps messages
                // here, which is when a box or dialog needs an answer.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += Tick;
                timer.Start();
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            // A background thread does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action test)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    // Reset on the UI thread before each test, so nothing carries over from the
                    // last Run.
                    Messages.Clear();
                    Answer = DialogResult.OK;
                    onDialog = null;
                    try { test(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                // A window that never closes fails the test after 60 seconds instead of hanging
                // the run.
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                    throw new TimeoutException("the UI did not answer");
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void Tick(object sender, EventArgs e)
        {
            // Copied first, because forms may close while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // The box is matched by type name and read through a private field, so this
                // depends on the WinForms implementation in use.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", Any).GetValue(form));
                    // Setting DialogResult on a modal form closes it.
                    form.DialogResult = Answer;
                }
                else if (form.Modal && onDialog != null)
                {
                    Action<Form> handle = onDialog;
                    // Cleared first, so a dialog opened by the handler or seen on a later tick is
                    // not given the same handler.
                    onDialog = null;
                    // outside the Tick, so that the timer answers the message boxes that handle raises
                    form.BeginInvoke(handle, form);
                }
            }
        }

        // runs drive on the next modal window that action opens, then closes that window
        public static void OnDialog(Action action, Action<Form> drive)
        {
            Exception error = null;
            bool seen = false;
            onDialog = form =>
            {
                seen = true;
                try { drive(form); }
                catch (Exception ex) { error = ex; }
                finally { form.Close(); }
            };
            // action returns only after the modal window closes; onDialog is then reset in case
            // none opened.
            action();
            onDialog = null;
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            // Listing the messages shows which box came instead of the window.
            if (!seen)
                throw new InvalidOperationException("no window was opened; messages: " + string.Join(" | ", Messages));
        }

        // opens a screen from the main menu's button, as the worker does
        public static void FromMenu(string button, Action<Form> drive)
        {
            using (mainForm menu = new mainForm("ADMIN", "HC01"))
            {
                menu.Show();
                // Single throws unless exactly one button has this text.
                Button open = Get<Panel>(menu, "panel1").Controls.OfType<Button>().Single(b => b.Text == button);
                OnDialog(() => Raise(open, "OnClick", EventArgs.Empty), drive);
            }
        }

        // what a query screen opened from the menu shows in field for barcode
        public static string Query(string button, string barcode, string field)
        {
            string value = null;
            FromMenu(button, f =>
            {
                Scan(f, "snNo", barcode);
                value = Text(f, field);
            });
            return value;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        public static void Raise(Control control, string on, object args)
        {
            // The On... methods are protected, hence reflection; the real exception is unwrapped
            // for the test.
            try { typeof(Control).GetMethod(on, Any).Invoke(control, new object[] { args }); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
        }

        /// <summary>
        /// Sets only the text; a box's Enter handling runs only through Enter.
        /// </summary>
        public static void Type(Form form, string box, string text) { Get<Control>(form, box).Text = text; }
        // the scanner's Enter, a WM_KEYDOWN, goes through the form's key preview first, then to the box
        public static void Enter(Form form, string box)
        {
            Control control = Get<Control>(form, box);
            // Reading Handle creates the window handle if the control has none yet.
            Raise(control, "ProcessKeyMessage", Message.Create(control.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero));
        }
        public static void Scan(Form form, string box, string text) { Type(form, box, text); Enter(form, box); }
        public static void Click(Form form, string button) { Raise(Get<Control>(form, button), "OnClick", EventArgs.Empty); }
        /// <summary>
        /// Char 27 is Escape.
        /// </summary>
        public static void Esc(Form form) { Raise(form, "OnKeyPress", new KeyPressEventArgs((char)27)); }
        public static string Text(Form form, string control) { return Get<Control>(form, control).Text; }
        public static DataTable Grid(Form form) { return (DataTable)Get<DataGrid>(form, "dataGrid1").DataSource; }

        // taps a row's first cell: the grid takes the focus, which starts editing its current cell, then the tapped cell becomes current
        public static void Select(Form form, int row)
        {
            DataGrid grid = Get<DataGrid>(form, "dataGrid1");
            grid.Focus();
            grid.CurrentCell = new DataGridCell(row, 0);
        }

        public static string[] Column(Form form, string column)
        {
            // ToString turns DBNull into an empty string, as the express column in the lending
            // test expects.
            return Grid(form).Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }
    }
}
