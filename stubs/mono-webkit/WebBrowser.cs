// Stand-in for the page engine behind System.Windows.Forms.WebBrowser under Mono, which Debian
// packages without one. Mono loads it as the assembly "mono-webkit" when MONO_BROWSER_ENGINE=webkit.
// It renders nothing: a navigation starts a new empty document and, like a real engine, raises the
// load events once the window's message loop runs; a write appends to the document, and both are
// printed to standard output.
using System;
using System.Text;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67 // events that this stand-in never raises

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private Document document = new Document("about:blank");
        private Control browser;

        public bool Load(IntPtr handle, int width, int height)
        {
            browser = Control.FromHandle(handle);
            Initialized = true;
            return true;
        }

        public void Go(string url)
        {
            Console.WriteLine("page engine: go " + url);
            // Unlike a real engine, nothing is fetched: each navigation gives an empty document
            // with only its URL set.
            document = new Document(url);
            // Go needs Load to have run first, because browser is null until then.
            browser.BeginInvoke((MethodInvoker)delegate
            {
                LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, null));
                LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
                LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
            });
        }

        public void Go(string url, LoadFlags flags) { Go(url); }

        public bool Initialized { get; private set; }
        public IDocument Document { get { return document; } }
        public INavigation Navigation { get { return this; } }
        public bool Offline { get; set; }
        public IWindow Window { get { return null; } }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }

        public void Activate() { }
        public void Deactivate() { }
        public void ExecuteScript(string script) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void Resize(int width, int height) { }
        public void Shutdown() { }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }

        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown,
            MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
    }

    public class Document : IDocument
    {
        private readonly StringBuilder text = new StringBuilder();

        public Document(string url)
        {
            Url = url;
        }

        public void Write(string text)
        {
            Console.WriteLine("page engine: write " + text);
            // The written text is kept but not parsed, so Body and the element lookups stay null,
            // where a real engine would build the DOM from it.
            this.text.Append(text);
        }

        public string Url { get; private set; }
        public string BackColor { get; set; }
        public string ActiveLinkColor { get; set; }
        public string Background { get; set; }
        public string Charset { get; set; }
        public string Cookie { get; set; }
        public string ForeColor { get; set; }
        public string LinkColor { get; set; }
        public string Title { get; set; }
        public string VisitedLinkColor { get; set; }
        public string Value { get; set; }
        public string Domain { get { return null; } }
        public string LocalName { get { return null; } }
        public IntPtr AccessibleObject { get { return IntPtr.Zero; } }
        public NodeType Type { get { return NodeType.Document; } }
        public IElement Active { get { return null; } }
        public IElement Body { get { return null; } }
        public IElement DocumentElement { get { return null; } }
        public IElementCollection Anchors { get { return null; } }
        public IElementCollection Applets { get { return null; } }
        public IElementCollection Forms { get { return null; } }
        public IElementCollection Images { get { return null; } }
        public IElementCollection Links { get { return null; } }
        public IDocumentType DocType { get { return null; } }
        public IDOMImplementation Implementation { get { return null; } }
        public IStylesheetList Stylesheets { get { return null; } }
        public IWindow Window { get { return null; } }
        public IAttributeCollection Attributes { get { return null; } }
        public INodeList ChildNodes { get { return null; } }
        public INode FirstChild { get { return null; } }
        public INode LastChild { get { return null; } }
        public INode Next { get { return null; } }
        public INode Parent { get { return null; } }
        public INode Previous { get { return null; } }
        public IDocument Owner { get { return null; } }

        public IAttribute CreateAttribute(string name) { return null; }
        public IElement CreateElement(string tagName) { return null; }
        public IElement GetElement(int x, int y) { return null; }
        public IElement GetElementById(string id) { return null; }
        public IElementCollection GetElementsByTagName(string id) { return null; }
        public string InvokeScript(string script) { return null; }
        public INode AppendChild(INode child) { return null; }
        public INode InsertBefore(INode newChild, INode refChild) { return null; }
        public INode RemoveChild(INode child) { return null; }
        public INode ReplaceChild(INode newChild, INode oldChild) { return null; }
        public void AttachEventHandler(string eventName, Delegate handler) { }
        public void AttachEventHandler(string eventName, EventHandler handler) { }
        public void DetachEventHandler(string eventName, Delegate handler) { }
        public void DetachEventHandler(string eventName, EventHandler handler) { }
        public void FireEvent(string eventName) { }

        public event EventHandler LoadStopped;
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter,
            MouseLeave, MouseMove, MouseOver, MouseUp, OnBlur, OnFocus;
    }
}
