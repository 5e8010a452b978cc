using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Complete_New_USB_Blocker;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// Runs a test on the UI thread, answers the alerts and the validation prompt that the
    /// code shows there, and reaches the forms' private members.
    /// </summary>
    internal static class Ui
    {
        public static readonly List<string> Alerts = new List<string>();
        public static readonly List<string> Titles = new List<string>();
        public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        public static Action<ValidationPrompt> Prompt;
        private static bool s_Answering;

        private static readonly BlockingCollection<Action> s_Work = new BlockingCollection<Action>();

        /// <summary>
        /// One UI thread serves every test: Mono posts each await's continuation to the thread that
        /// made its first control, and drops a timer started on a thread without a message queue.
        /// </summary>
        static Ui()
        {
            var thread = new Thread(() =>
            {
                IntPtr queue = new Control().Handle;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                foreach (Action work in s_Work.GetConsumingEnumerable())
                {
                    work();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            Alerts.Clear();
            Titles.Clear();
            Answers.Clear();
            Prompt = null;
            using (var done = new ManualResetEventSlim())
            {
                s_Work.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.Dispose();
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                {
                    Alerts.Add((string)Get(form, "msgbox_text"));
                    Titles.Add(form.Text);
                    form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                }
                else if (form is ValidationPrompt prompt && prompt.Visible && !s_Answering)
                {
                    // A prompt that the test did not expect is recorded and closed.
                    Action<ValidationPrompt> answer = Prompt ?? (p => { Alerts.Add("unexpected prompt"); p.Close(); });
                    Prompt = null;
                    s_Answering = true;
                    prompt.BeginInvoke(new Action(() =>
                    {
                        answer(prompt);
                        s_Answering = false;
                    }));
                }
            }
        }

        /// <summary>Pumps the UI thread's messages until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            WaitFor(() => watch.ElapsedMilliseconds > milliseconds);
        }

        private static FieldInfo Field(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(name);
        }

        public static object Get(object target, string name) => Field(target.GetType(), name).GetValue(target);

        public static T Get<T>(object target, string name) => (T)Get(target, name);

        public static void Set(object target, string name, object value) => Field(target.GetType(), name).SetValue(target, value);

        /// <summary>Calls a private handler of a form as its control would.</summary>
        public static object Click(object target, string handler)
        {
            MethodInfo method = target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method.Invoke(target, method.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : new object[0]);
        }

        /// <summary>A text of PromptMessages.</summary>
        public static string Text(string name) => (string)typeof(USBBlocker).Assembly.GetType("Complete_New_USB_Blocker.PromptMessages").GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
    }
}
