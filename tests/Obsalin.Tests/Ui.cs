using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>Reaches a form's controls and runs its message loop, as the program's own loop would.</summary>
    static class Ui
    {
        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Starts a run of the form and pumps its messages until the run has ended.</summary>
        public static void Run(FrmCylaFen form, string keyword, int targetLimit)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var start = form.Start(keyword, targetLimit);
            var clock = Stopwatch.StartNew();
            while (!start.IsCompleted || form.Session.IsProcessing)
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(60), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
