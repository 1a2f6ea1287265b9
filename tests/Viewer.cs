using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TwiCasViewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TwiCas.Tests
{
    // Shows the viewer's main window as Program does, runs a step once it is shown, and closes it.
    static class Viewer
    {
        public static FormTwiCasViewerMain Run(Action<FormTwiCasViewerMain> step)
        {
            FormTwiCasViewerMain form = null;
            ExceptionDispatchInfo error = null;
            Thread thread = new Thread(() =>
            {
                form = new FormTwiCasViewerMain();
                form.Shown += (sender, e) =>
                {
                    try { step(form); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                    if (!form.IsDisposed) form.Close();
                };
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) error.Throw();
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static ToolStripItem Menu(Form form, string name)
        {
            return form.ContextMenuStrip.Items[name];
        }
    }
}
