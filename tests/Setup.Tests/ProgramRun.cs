/*
 * Test helper: runs the program from its start (Startup.Main) and answers its windows as a user
 * does. All runs share one STA thread, since Mono's WindowsFormsSynchronizationContext posts every
 * await's continuation to the first thread that made windows. Every 100 ms the topmost open window goes to the next step
 * whose window type fits; the step then runs once on the window's thread. A failed step, or a step
 * not reached in time, closes the windows that are left (the welcome dialog by accepting it, so
 * that nothing calls the path that ends the process) and fails the test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    internal sealed class ProgramRun
    {
        /// <summary>Set in the child process, where the message box texts go to standard output.</summary>
        public static bool Echo;

        private static readonly BlockingCollection<Action> UiWork = StartUiThread();

        public readonly List<string> Messages = new List<string>();
        private readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private int next;
        private bool dispatched;
        private Exception error;
        private DateTime deadline;

        public ProgramRun On<T>(Action<T> action) where T : Form
        {
            this.steps.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => action((T)f)));
            return this;
        }

        /// <summary>Notes the text of the message box and presses the button with that text.</summary>
        public ProgramRun Answer(string button)
        {
            this.steps.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(IsMessageBox, f =>
            {
                string text = Field<string>(f, "msgbox_text");
                this.Messages.Add(text);
                if (Echo)
                    Console.WriteLine("message: " + text);
                f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            }));
            return this;
        }

        /// <summary>Ticks the welcome dialog's terms box and presses its go button.</summary>
        public ProgramRun Accept()
        {
            return this.On<App.Setup.WelcomeForm>(f =>
            {
                Field<CheckBox>(f, "chNutzungsbedingungen").Checked = true;
                Field<Button>(f, "btnGo").PerformClick();
            });
        }

        /// <summary>Runs the program from its start, or the given code on the same thread.</summary>
        public void Run(Action body = null, int seconds = 60)
        {
            MethodInfo main = typeof(App.Setup.Startup).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            body = body ?? (() => main.Invoke(null, null));
            ThreadExceptionEventHandler onError = (s, e) => this.Fail(e.Exception);
            using (ManualResetEventSlim ended = new ManualResetEventSlim())
            {
                UiWork.Add(() =>
                {
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        timer.Tick += this.OnTick;
                        this.deadline = DateTime.Now.AddSeconds(seconds);
                        timer.Start();
                        try
                        {
                            body();
                        }
                        catch (Exception ex)
                        {
                            this.Fail(ex);
                        }
                    }
                    ended.Set();
                });
                Application.ThreadException += onError;
                bool done = ended.Wait(TimeSpan.FromSeconds(seconds + 30));
                Application.ThreadException -= onError;
                if (this.error != null)
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(this.error).Throw();
                if (!done)
                    throw new TimeoutException("the program did not end");
            }
            if (this.next < this.steps.Count)
                throw new InvalidOperationException("the program ended before step " + (this.next + 1) + " of " + this.steps.Count);
        }

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return work;
        }

        private void OnTick(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (top == null || this.dispatched)
                return;
            if (this.error != null)
            {
                // Accepting the welcome dialog lets the program go on to a window that closes.
                if (top is App.Setup.WelcomeForm)
                    top.DialogResult = DialogResult.OK;
                else
                    top.Close();
            }
            else if (this.next < this.steps.Count && this.steps[this.next].Key(top))
            {
                Action<Form> action = this.steps[this.next++].Value;
                this.dispatched = true;
                // Run after the tick, so that a window the step opens gets the ticks of its own loop.
                top.BeginInvoke((Action)(() =>
                {
                    this.dispatched = false;
                    try
                    {
                        action(top);
                    }
                    catch (Exception ex)
                    {
                        this.Fail(ex);
                    }
                }));
            }
            else if (DateTime.Now > this.deadline)
            {
                this.Fail(new TimeoutException("step " + (this.next + 1) + " not reached; the topmost window is " + top.GetType().Name));
            }
        }

        private void Fail(Exception ex)
        {
            if (this.error == null)
                this.error = ex is TargetInvocationException ? ex.InnerException : ex;
            if (Echo)
                Console.WriteLine("error: " + this.error);
        }

        private static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>A private field of a window, such as one of its controls.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Clicks a control that has no button behaviour, such as a label.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
