using System.Reflection;

namespace Tests
{
    /// <summary>
    /// Runs a test body on its own STA thread in a fresh working directory (settings.db is
    /// relative to it), pumps the WinForms loop and answers message boxes, recording their text.
    /// </summary>
    internal sealed class Ui
    {
        public readonly List<string> Messages = new List<string>();
        public string Dir = "";
        readonly List<elvanix.TradeForm> panels = new List<elvanix.TradeForm>();

        /// <summary>
        /// Opens a panel as the program does. Its dialogs are disposed with it after the test: left
        /// to the finalizer, Mono disposes them off their thread when the runner exits.
        /// </summary>
        public elvanix.TradeForm Panel()
        {
            var panel = new elvanix.TradeForm();
            panel.Show();
            panels.Add(panel);
            return panel;
        }

        static readonly System.Collections.Concurrent.BlockingCollection<Action> queue = new System.Collections.Concurrent.BlockingCollection<Action>();

        /// <summary>Mono's WinForms keeps to the thread that first used it, so every test runs on this one.</summary>
        static Ui()
        {
            var thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action<Ui> body)
        {
            Exception? error = null;
            using var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                var ui = new Ui();
                string old = Environment.CurrentDirectory;
                ui.Dir = Path.Combine(Path.GetTempPath(), "elvanix-test-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(ui.Dir);
                Environment.CurrentDirectory = ui.Dir;
                var answer = new System.Windows.Forms.Timer { Interval = 50 };
                answer.Tick += (s, e) => ui.AnswerMessageBoxes();
                answer.Start();
                try { body(ui); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    answer.Dispose();
                    foreach (var panel in ui.panels)
                    {
                        panel.profileSettingsForm?.Dispose();
                        panel.orderListForm?.Dispose();
                    }
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                    // Pooled connections keep pointing at this directory's settings.db.
                    Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
                    Environment.CurrentDirectory = old;
                    done.Set();
                }
            });
            done.Wait();
            if (error != null) throw new TargetInvocationException(error.Message, error);
        }

        /// <summary>Pumps the loop until the condition holds, failing after the timeout.</summary>
        public void Until(Func<bool> condition, int timeoutMs = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met in time");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps the loop for the given time.</summary>
        public void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Opens a modal dialog and runs the script inside its loop. Whatever the script leaves
        /// open is hidden afterwards so the dialog returns.
        /// </summary>
        public void Modal(Action open, Action script)
        {
            Exception? error = null;
            var start = new System.Windows.Forms.Timer { Interval = 50 };
            start.Tick += (s, e) =>
            {
                start.Stop();
                try { script(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList()) f.Hide();
                }
            };
            start.Start();
            open();
            start.Dispose();
            if (error != null) throw new TargetInvocationException(error.Message, error);
        }

        private void AnswerMessageBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name != "MessageBoxForm") continue;
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add((string?)text?.GetValue(f) ?? "");
                f.Close();
            }
        }

        public static T Get<T>(object owner, string field) =>
            (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)!.GetValue(owner)!;

        public static void Call(object owner, string method, params object?[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(owner, args);
    }
}
