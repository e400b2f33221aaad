using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tools.Tests
{
    /// <summary>
    /// Runs an action that opens modal dialogs and hands each form that opens meanwhile to a handler
    /// from inside the dialog's own message loop; the handler closes it when it returns true.
    /// </summary>
    static class Dialogs
    {
        /// <summary>The handler is asked again on each tick until it returns true (it may wait for the form's state).</summary>
        public static void While(Action action, Func<Form, bool> handle)
        {
            Poll(() => { action(); return DialogResult.None; }, handle);
        }

        /// <summary>Shows a dialog; the handler is asked once about each other form (a message box).</summary>
        public static DialogResult While(Form dialog, Func<Form, bool> handle)
        {
            return While(dialog.ShowDialog, f => f != dialog && handle(f));
        }

        /// <summary>The same around a call that shows a dialog itself; the handler sees that dialog too.</summary>
        public static DialogResult While(Func<DialogResult> show, Func<Form, bool> handle)
        {
            var seen = new HashSet<Form>();
            return Poll(show, f => seen.Add(f) && handle(f));
        }

        private static DialogResult Poll(Func<DialogResult> show, Func<Form, bool> handle)
        {
            var opened = Application.OpenForms.Cast<Form>().ToList();
            var first = new Dictionary<Form, DateTime>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !opened.Contains(f)).ToList())
                    {
                        // A window the handler never closes (an unexpected message box) is closed after a minute, so no test blocks for good.
                        if (!first.ContainsKey(f)) first[f] = DateTime.Now;
                        if (DateTime.Now > first[f].AddSeconds(60) || handle(f))
                        {
                            f.Close();
                        }
                    }
                };
                timer.Start();
                return show();
            }
        }

        /// <summary>Closes every message box the action shows.</summary>
        public static void CloseAll(Action action)
        {
            While(action, f => true);
        }

        /// <summary>Runs this thread's form messages until the condition holds (or a minute passes); whether it holds.</summary>
        public static bool Pump(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            return done();
        }

        /// <summary>Does a thing on this thread once a condition holds (a message box has closed and its form is usable again).</summary>
        public static void When(Func<bool> ready, Action act)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!ready()) return;
                timer.Dispose();
                act();
            };
            timer.Start();
        }

        /// <summary>The text a message box shows (Mono's message box draws it itself), or its controls' texts.</summary>
        public static string Text(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null) return (string)text.GetValue(box);
            return string.Join(" ", Controls(box).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t)));
        }

        private static IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }
    }
}
