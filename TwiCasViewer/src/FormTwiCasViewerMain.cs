/*
 * Shows a live player page in an embedded browser, built from the htmlcode setting for a user name
 * taken from a URL. Names arrive from the command line at load, from drops on the top bar, from
 * drops on a separate FormCover window, or from navigations inside the browser, and each path ends
 * in ShowPage. A 500 ms timer tests the pointer against ScreenClientRectangle. It shows the cover
 * while a left-button drag enters the browser area and hides it when the pointer leaves.
 * formCoverPanelMove runs on load, on move and when a resize ends, so the rectangle and the cover
 * follow the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using TwiCasViewer.Properties;


namespace TwiCasViewer
{
    public class FormTwiCasViewerMain : Form
    {
        // ブラウザのナビゲーションを抑止済みか
        private Boolean navigationCancelled = false;
        // ブラウザ表示域のスクリーン座標
        private Rectangle ScreenClientRectangle;
        // ポインタがscreenClientRectangle内にあるか
        private Boolean MouseInTheForm = false;
        // ドロップ受付用カバーフォーム
        private FormCover formCoverPanel = null;
        // sizing中であるか
        private Boolean resizing = false;
        // ドロップした現在のユーザ名
        private string currentUser = null;

        /// <summary>
        /// Owns the context menu and the timer, which are created with it, so Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// The form's TopMost is bound to the TopMost setting. The same context menu is attached to
        /// the form, the top panel and the browser. The timer is enabled here, so polling starts
        /// with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTwiCasViewerMain));
            this.webBrowserTwiCasView = new System.Windows.Forms.WebBrowser();
            this.contextMenuStripViewer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemForm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSize50 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSize100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelUser = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelBrowser = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonReload = new System.Windows.Forms.Button();
            this.contextMenuStripViewer.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowserTwiCasView
            // 
            this.webBrowserTwiCasView.AllowNavigation = false;
            this.webBrowserTwiCasView.AllowWebBrowserDrop = false;
            this.webBrowserTwiCasView.ContextMenuStrip = this.contextMenuStripViewer;
            this.webBrowserTwiCasView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserTwiCasView.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserTwiCasView.Location = new System.Drawing.Point(0, 31);
            this.webBrowserTwiCasView.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserTwiCasView.Name = "webBrowserTwiCasView";
            this.webBrowserTwiCasView.ScrollBarsEnabled = false;
            this.webBrowserTwiCasView.Size = new System.Drawing.Size(355, 229);
            this.webBrowserTwiCasView.TabIndex = 0;
            this.webBrowserTwiCasView.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this.webBrowserTwiCasView.WebBrowserShortcutsEnabled = false;
            this.webBrowserTwiCasView.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowserTwiCasView_Navigating);
            // 
            // contextMenuStripViewer
            // 
            this.contextMenuStripViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemForm,
            this.toolStripMenuItemTopMost,
            this.toolStripMenuItemSize50,
            this.toolStripMenuItemSize100,
            this.toolStripSeparator1,
            this.toolStripMenuItemClose});
            this.contextMenuStripViewer.Name = "contextMenuStripViewer";
            this.contextMenuStripViewer.Size = new System.Drawing.Size(194, 150);
            // 
            // toolStripMenuItemForm
            // 
            this.toolStripMenuItemForm.Checked = true;
            this.toolStripMenuItemForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemForm.Name = "toolStripMenuItemForm";
            this.toolStripMenuItemForm.Size = new System.Drawing.Size(193, 28);
            this.toolStripMenuItemForm.Text = "フォーム表示(&F)";
            this.toolStripMenuItemForm.Click += new System.EventHandler(this.toolStripMenuItemForm_Click);
            // 
            // toolStripMenuItemTopMost
            // 
            this.toolStripMenuItemTopMost.Checked = TwiCasViewer.Properties.Settings.Default.TopMost;
            this.toolStripMenuItemTopMost.Name = "toolStripMenuItemTopMost";
            this.toolStripMenuItemTopMost.Size = new System.Drawing.Size(193, 28);
            this.toolStripMenuItemTopMost.Text = "常にトップ(&T)";
            this.toolStripMenuItemTopMost.Click += new System.EventHandler(this.toolStripMenuItemTopMost_Click);
            // 
            // toolStripMenuItemSize50
            // 
            this.toolStripMenuItemSize50.Checked = TwiCasViewer.Properties.Settings.Default.HalfSize;
            this.toolStripMenuItemSize50.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemSize50.Name = "toolStripMenuItemSize50";
            this.toolStripMenuItemSize50.Size = new System.Drawing.Size(193, 28);
            this.toolStripMenuItemSize50.Text = "50%";
            this.toolStripMenuItemSize50.Click += new System.EventHandler(this.toolStripMenuItemSize50_Click);
            // 
            // toolStripMenuItemSize100
            // 
            this.toolStripMenuItemSize100.Name = "toolStripMenuItemSize100";
            this.toolStripMenuItemSize100.Size = new System.Drawing.Size(193, 28);
            this.toolStripMenuItemSize100.Text = "100%";
            this.toolStripMenuItemSize100.Click += new System.EventHandler(this.toolStripMenuItemSize100_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(190, 6);
            // 
            // toolStripMenuItemClose
            // 
            this.toolStripMenuItemClose.Name = "toolStripMenuItemClose";
            this.toolStripMenuItemClose.Size = new System.Drawing.Size(193, 28);
            this.toolStripMenuItemClose.Text = "終了(&X)";
            this.toolStripMenuItemClose.Click += new System.EventHandler(this.toolStripMenuItemClose_Click);
            // 
            // panelTop
            // 
            this.panelTop.AllowDrop = true;
            this.panelTop.ContextMenuStrip = this.contextMenuStripViewer;
            this.panelTop.Controls.Add(this.panel2);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(355, 31);
            this.panelTop.TabIndex = 1;
            this.panelTop.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelTop_DragDrop);
            this.panelTop.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelTop_DragEnter);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelUser);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(225, 31);
            this.panel2.TabIndex = 3;
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(12, 7);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(183, 15);
            this.labelUser.TabIndex = 0;
            this.labelUser.Text = "ブラウザからここにドロップしてね";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonReload);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(225, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(130, 31);
            this.panel1.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(69, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(52, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelBrowser
            // 
            this.panelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBrowser.Location = new System.Drawing.Point(0, 31);
            this.panelBrowser.Name = "panelBrowser";
            this.panelBrowser.Size = new System.Drawing.Size(355, 229);
            this.panelBrowser.TabIndex = 1;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonReload
            // 
            this.buttonReload.Location = new System.Drawing.Point(6, 5);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new System.Drawing.Size(59, 23);
            this.buttonReload.TabIndex = 1;
            this.buttonReload.Text = "Reload";
            this.buttonReload.UseVisualStyleBackColor = true;
            this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
            // 
            // FormTwiCasViewerMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 260);
            this.ContextMenuStrip = this.contextMenuStripViewer;
            this.Controls.Add(this.webBrowserTwiCasView);
            this.Controls.Add(this.panelBrowser);
            this.Controls.Add(this.panelTop);
            this.DataBindings.Add(new System.Windows.Forms.Binding("TopMost", global::TwiCasViewer.Properties.Settings.Default, "TopMost", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormTwiCasViewerMain";
            this.Text = "TwiCas Viewer";
            this.TopMost = TwiCasViewer.Properties.Settings.Default.TopMost;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTwiCasViewerMain_FormClosing);
            this.Load += new System.EventHandler(this.FormTwiCasViewerMain_Load);
            this.ResizeBegin += new System.EventHandler(this.FormTwiCasViewerMain_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormTwiCasViewerMain_ResizeEnd);
            this.LocationChanged += new System.EventHandler(this.FormTwiCasViewerMain_LocationChanged);
            this.contextMenuStripViewer.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        
        
        // 上部バー関係
        // コンテキストメニュー
        private System.Windows.Forms.ContextMenuStrip contextMenuStripViewer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSize50;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSize100;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTopMost;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemForm;
        /// <summary>
        /// Its content is written straight into the document by ShowPage.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowserTwiCasView;
        // 定期的に監視するタイマー
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Accepts drops itself, so a link can be dropped on the bar without the cover.
        /// </summary>
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelUser;
        /// <summary>
        /// Holds no content. Its location and size only place and size the cover window.
        /// </summary>
        private System.Windows.Forms.Panel panelBrowser;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        // 右端配置
        private System.Windows.Forms.Button buttonClose;
        // 右端配置
        private System.Windows.Forms.Button buttonReload;

        // 設定の移行とカバーフォームの準備
        public FormTwiCasViewerMain()
        {
            // IsUpgrade defaults to False, so on a config without it Upgrade pulls user settings
            // from an earlier build of the application once. The flag is then saved so later
            // starts skip this step.
            if (!TwiCasViewer.Properties.Settings.Default.IsUpgrade)
            {
                TwiCasViewer.Properties.Settings.Default.Upgrade();
                TwiCasViewer.Properties.Settings.Default.IsUpgrade = true;
                TwiCasViewer.Properties.Settings.Default.Save();
            }
            // Must come before the cover setup, which reads panelBrowser.
            InitializeComponent();
            // Coverは別に表示する
            formCoverPanel = new FormCover();
            formCoverPanel.Size = panelBrowser.Size;
            formCoverPanel.Visible = false;
            // As a top-level window the cover is placed in screen coordinates, which is why
            // formCoverPanelMove converts to screen space.
            formCoverPanel.TopLevel = true;
            // Drops on the cover reach ShowPage through UserDrop.
            formCoverPanel.handler += UserDrop;
        }

        private void FormTwiCasViewerMain_Load(object sender, EventArgs e)
        {
            // Sets ScreenClientRectangle for the timer. Until then it is empty and never contains
            // the pointer.
            formCoverPanelMove();
            // The size items' check marks follow the HalfSize setting.
            toolStripMenuItemSize50.Checked = Properties.Settings.Default.HalfSize;
            toolStripMenuItemSize100.Checked = !Properties.Settings.Default.HalfSize;
            // Runs after the check marks are set, because ShowPage reads HalfSize to choose the
            // player size.
            ArgsPrepare();
        }

        // 引数判定
        // 1）第1引数のURLからユーザ名を取得して表示する
        // 2）引数が3つあれば2つ目と3つ目は起動時の座標
        private void ArgsPrepare()
        {
            // args[0] is the program path, so a length above 1 means a URL was passed. Exactly
            // four entries add x and y.
            string[] args = System.Environment.GetCommandLineArgs();
            string user = null;
            if (args != null && args.Length > 1)
            {
                if (args.Length == 4)
                {
                    int x, y;
                    // Both coordinates are reset together. For "app url 100 abc", x becomes 100,
                    // the second conversion throws, and the window goes to (0, 0).
                    try
                    {
                        x = Convert.ToInt32(args[2]);
                        y = Convert.ToInt32(args[3]);
                    }
                    catch
                    {
                        x = y = 0;
                    }
                    this.Location = new Point(x, y);
                }
                // With two or three entries the URL is still used and any extra value is ignored.
                user = TwicasUrl.getUserNameFromUrl(args[1]);
                if (user == null || user == "")
                {
                    ShowBlank();
                }
                else
                {
                    ShowPage(user);
                }
            }
        }

        // カバーフォームの表示・非表示
        private void showHideFormCoverPanel(bool show)
        {
            // Visibility changes first. On show, the cover is then moved, resized to the browser
            // panel and raised above other windows.
            formCoverPanel.Visible = show;
            if (show)
            {
                formCoverPanelMove();
                formCoverPanel.Size = panelBrowser.Size;
                formCoverPanel.TopMost = true;
                return;
            }
            formCoverPanel.TopMost = false;
        }
        private void UserDrop(object sender, UserDropEventArgs e)
        {
            // The cover is hidden before the page is rebuilt, so it no longer sits over the
            // player.
            showHideFormCoverPanel(false);
            ShowPage(e.user);
        }

        private void TitleVersion()
        {
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(
                                              Assembly.GetExecutingAssembly(),
                                              typeof(AssemblyTitleAttribute));
            this.Text = title + " - " + version;
        }
       
        /// <summary>
        /// Saves before closing, and FormClosing saves again.
        /// </summary>
        private void toolStripMenuItemClose_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Save();
            Close();
        }

        private void panelTop_DragEnter(object sender, DragEventArgs e)
        {
            if ((e.Data.GetDataPresent("UniformResourceLocator")) || (e.Data.GetDataPresent("UniformResourceLocatorW")))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        
        private void ShowPage(string user)
        {
            // Stored in settings so it is saved on close, and in currentUser so Reload can rebuild
            // the page.
            Properties.Settings.Default.User = user;
            currentUser = user;
            // The player page comes from the user setting htmlcode, with every __USER__ replaced
            // by the name and __WIDTH__ and __HEIGHT__ by the size below.
            string html = Properties.Settings.Default.htmlcode.Replace("__USER__", user);
            int w;
            int h;
            // HalfSize picks 320 x 198. Otherwise the size is exactly double, 640 x 396.
            if (Properties.Settings.Default.HalfSize)
            {
                w = 320;
                h = 198;
            }
            else
            {
                w = 640;
                h = 396;
            }
            html = html.Replace("__HEIGHT__", h.ToString());
            html = html.Replace("__WIDTH__", w.ToString());
            labelUser.Text = user + " さんのライブ";
            // A page can be written only once a document exists, so ShowBlank loads an empty one
            // first.
            if (webBrowserTwiCasView.Document == null)
            {
                ShowBlank();
            }
            // OpenNew discards the current document, so each call replaces the player instead of
            // appending to it.
            webBrowserTwiCasView.Document.OpenNew(true);
            webBrowserTwiCasView.Document.Write(html);
            webBrowserTwiCasView.Document.BackColor = Color.Black;
        }
 
        // 空白ページを表示する
        private void ShowBlank()
        {
            webBrowserTwiCasView.Navigate("about:blank");
            // Messages are pumped for up to one second, so the blank page can load meanwhile.
            for (int i = 0; i < 100 && webBrowserTwiCasView.Document == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Unlike the cover, the top bar calls ShowPage directly and leaves the cover untouched.
        /// </summary>
        private void panelTop_DragDrop(object sender, DragEventArgs e)
        {
            string URL = (string)e.Data.GetData(typeof(System.String));
            string user = TwicasUrl.getUserNameFromUrl(URL);
            if (user != null && user != "")
            {
                ShowPage(user);
            }
        }

        private void toolStripMenuItemTopMost_Click(object sender, EventArgs e)
        {
            // TopMost is bound to the TopMost setting, but Form has no TopMostChanged event for
            // OnPropertyChanged to follow, so the binding writes the new value to the setting that
            // is saved on close.
            TopMost = !TopMost;
            DataBindings["TopMost"].WriteValue();
            toolStripMenuItemTopMost.Checked = TopMost;
        }

        private void toolStripMenuItemSize50_Click(object sender, EventArgs e)
        {
            toolStripMenuItemSize50.Checked = true;
            toolStripMenuItemSize100.Checked = false;
            // The setting changes before ShowPage, which reads it to pick 320 x 198. The page is
            // rebuilt for the User setting.
            TwiCasViewer.Properties.Settings.Default.HalfSize = true;
            ShowPage(TwiCasViewer.Properties.Settings.Default.User);
        }

        private void toolStripMenuItemSize100_Click(object sender, EventArgs e)
        {
            toolStripMenuItemSize50.Checked = false;
            toolStripMenuItemSize100.Checked = true;
            // Works like the 50% item but selects 640 x 396.
            TwiCasViewer.Properties.Settings.Default.HalfSize = false;
            ShowPage(TwiCasViewer.Properties.Settings.Default.User);
        }

        private void panelcover_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        private void panelcover_DragDrop(object sender, DragEventArgs e)
        {
            panelTop_DragDrop(sender, e);
        }
        private void toolStripMenuItemForm_Click(object sender, EventArgs e)
        {
            // The check starts on, matching the designer's SizableToolWindow border. Unchecking
            // removes the title bar and border, and the context menu can restore them.
            toolStripMenuItemForm.Checked = !toolStripMenuItemForm.Checked;
            if (!toolStripMenuItemForm.Checked)
            {
                this.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            }
        }
        /// <summary>
        /// Once any navigation has been cancelled, navigationCancelled stays true and every later
        /// navigation is cancelled as well. A link with no name is cancelled even on the first try.
        /// </summary>
        private void webBrowserTwiCasView_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.AbsoluteUri;
            string user = TwicasUrl.getUserNameFromUrl(url);
            if (navigationCancelled || user == null || user == "")
            {
                e.Cancel = true;
                navigationCancelled = true;
            }
            else
            {
                if (user != "about:blank")
                {
                    // The page is rebuilt for the linked user, and this navigation is not
                    // cancelled.
                    ShowPage(user);
                }
            }
        }

        // 左ボタンを押したままポインタが表示域に入ったらカバーを表示し、表示域から出たら隠す
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool contain = ScreenClientRectangle.Contains(Control.MousePosition);
            // Entering with the left button held shows the cover. Entering without it only records
            // the entry, so the cover stays hidden until the pointer leaves and comes back with
            // the button down. While resizing is set, the cover is not shown.
            if (!MouseInTheForm)
            {
                if (contain)
                {
                    if (Control.MouseButtons == MouseButtons.Left && !resizing)
                    {
                        showHideFormCoverPanel(true);
                    }
                    MouseInTheForm = contain;
                }
            }
            else
            {
                // Leaving the area hides the cover and re-arms the entry test.
                if (!contain)
                {
                    showHideFormCoverPanel(false);
                    MouseInTheForm = contain;
                }
            }
        }
        private void formCoverPanelMove()
        {
            // The browser's client area is converted to screen coordinates, and the pointer is
            // tested against that rectangle once it is moved to where the cover goes.
            ScreenClientRectangle = this.RectangleToScreen(this.webBrowserTwiCasView.ClientRectangle);
            Point p = ScreenClientRectangle.Location;
            // The cover is pushed down by the panel's offset. For example, a form client origin at
            // screen (100, 200) and a panel at (0, 31) put the cover at (100, 231).
            p.Offset(panelBrowser.Location.X, panelBrowser.Location.Y);
            formCoverPanel.Location = p;
            // Only the location moves. Width and height stay those of the browser's client area.
            ScreenClientRectangle.Location = p;
        }
        private void FormTwiCasViewerMain_LocationChanged(object sender, EventArgs e)
        {
            formCoverPanelMove();
        }
        private void FormTwiCasViewerMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Persists TopMost, HalfSize and User for the next start.
            Properties.Settings.Default.Save();
        }
        private bool null_or_empty(string s)
        {
            return s == null || s == "";
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void FormTwiCasViewerMain_ResizeBegin(object sender, EventArgs e)
        {
            // ResizeBegin also fires when the window is dragged by its title bar, so the flag
            // covers moves as well as resizes.
            resizing = true;
        }
        private void FormTwiCasViewerMain_ResizeEnd(object sender, EventArgs e)
        {
            resizing = false;
            // The browser area may have changed size, so the rectangle is recomputed.
            formCoverPanelMove();
        }
        private void buttonReload_Click(object sender, EventArgs e)
        {
            // currentUser is set only by ShowPage during this run, so Reload does nothing until a
            // page has been shown.
            if (!null_or_empty(currentUser))
            {
                ShowPage(currentUser);
            }
        }
    }
}
