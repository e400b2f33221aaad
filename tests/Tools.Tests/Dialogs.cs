using System;
using System.Linq;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tools.Tests
{
    /// <summary>
    /// Runs an action that opens modal dialogs and hands each dialog that opens to a handler
    /// from inside the dialog's own message loop; the handler closes it when it is done.
    /// </summary>
    static class Dialogs
    {
        public static void While(Action action, Func<Form, bool> handle)
        {
            var opened = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !opened.Contains(f)).ToList())
                    {
                        if (handle(f))
                        {
                            f.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Closes every message box the action shows.</summary>
        public static void CloseAll(Action action)
        {
            While(action, f => true);
        }
    }
}
