using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TwiCasViewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TwiCas.Tests
{
    // Shows the viewer's main window as Program does, runs a step once it is shown, and closes it.
    // Its WebBrowser runs on the page engine stand-in (stubs/mono-webkit), which prints each page.
    static class Viewer
    {
        static Viewer()
        {
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        }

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

        public static object Private(object owner, string name, params object[] args)
        {
            MemberInfo member = owner.GetType().GetMember(name, BindingFlags.NonPublic | BindingFlags.Instance)[0];
            FieldInfo field = member as FieldInfo;
            return field != null ? field.GetValue(owner) : ((MethodInfo)member).Invoke(owner, args);
        }

        // What the page engine printed while the action ran and the pages it started loaded.
        public static string Printed(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try { action(); Application.DoEvents(); }
            finally { Console.SetOut(console); }
            return printed.ToString();
        }

        // Drags a link onto the control the way Windows hands it over, and drops it there when
        // DragEnter accepts it.
        public static void Drop(Control target, string link)
        {
            DataObject data = new DataObject("UniformResourceLocator", new MemoryStream());
            data.SetData(link);
            DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Private(target, "OnDragEnter", e);
            if (e.Effect != DragDropEffects.None)
            {
                Private(target, "OnDragDrop", e);
            }
        }
    }
}
